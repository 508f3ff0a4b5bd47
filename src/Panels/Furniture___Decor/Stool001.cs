/*
 * Defines a Grasshopper component that builds a stool. It reads fourteen inputs, checks seat,
 * height, leg, bulge and fillet sizes, then calls Stool_001_Cls.CreateStool001_. That builder
 * returns the seat Breps directly and hands the leg Breps back through an out list. Validation
 * runs only after every input has been read, and the first failing check posts a warning and
 * returns before any output is set. Placement logging and the license gate follow the same pattern
 * as the coffee table components.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Rhino.Geometry;

using PrivoTo.Specials_Globals;
using PrivoTo.BK_Prop_Classes;
using PrivoTo.PluginInitializer;


// Description:
// This component creates a stool with customizable dimensions and parameters.


namespace PrivoTo.Panels.Furniture___Decor
{
    public class Stool001 : GH_Component
    {
        public Stool001()
          : base("Stool 001", "STL 001",
              "Construct a stool",
              MyCategory.Category,
              "02. Furniture & Decor")
        { }

        public override void AddedToDocument(GH_Document document)
        {
            base.AddedToDocument(document);

            // Logging runs only while the shared Monitoring flag is set, using this component's
            // Name "Stool 001".
            if (SharedStates.Monitoring)
            {
                // Log the component usage
                string jsonContent = TokenGetterFromDirectory_Cls.GetTokenData();
                UsageLogger.LogComponentUsage(Name, jsonContent);
            }
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddPointParameter("Origin Point", "oPt", "Set origin point", GH_ParamAccess.item);

            // Blank spacer inputs still consume indices, so Seat Diameter is index 2, Stool Height
            // is 6, Leg Amount is 8 and the two bulges are 12 and 13.
            pManager.AddIntegerParameter("", "", "", GH_ParamAccess.item, 0); //spacer

            pManager.AddNumberParameter("Seat Diameter", "D", "Seat Diameter", GH_ParamAccess.item, 35);
            pManager.AddNumberParameter("Seat Thickness", "W", "Seat thickness", GH_ParamAccess.item, 1.8);
            pManager.AddNumberParameter("Seat Fillet", "F", "Choose seat filler radii", GH_ParamAccess.item, 0.1);

            pManager.AddIntegerParameter("", "", "", GH_ParamAccess.item, 0); //spacer

            pManager.AddNumberParameter("Stool Heigth", "H", "Stool Height", GH_ParamAccess.item, 32);

            pManager.AddIntegerParameter("", "", "", GH_ParamAccess.item, 0); //spacer

            pManager.AddIntegerParameter("Leg Amount", "L", "Number of Legs", GH_ParamAccess.item, 4);
            pManager.AddNumberParameter("Leg Length", "V", "Leg length", GH_ParamAccess.item, 2.2);
            pManager.AddNumberParameter("Leg Thickness", "U", "Leg thickness", GH_ParamAccess.item, 0.8);

            pManager.AddIntegerParameter("", "", "", GH_ParamAccess.item, 0); //spacer

            pManager.AddNumberParameter("BulgeA", "A", "Change leg shape", GH_ParamAccess.item, 0.5);
            pManager.AddNumberParameter("BulgeB", "B", "Change leg shape", GH_ParamAccess.item, 0.5);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            // Both outputs are lists, because the builder returns the seat and the legs as
            // collections of Breps.
            pManager.AddBrepParameter("StoolTop", "T", "Stool Top", GH_ParamAccess.list);
            pManager.AddBrepParameter("Leg", "L", "Stool Legs", GH_ParamAccess.list);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {

            // License gate: an error message and an early return leave both outputs empty.
            if (!Initializer.IsLicenseValid)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, SharedStates.ValidationMessage);
                return;
            }

            Point3d oPt = new Point3d();

            int intA = 0;

            // Initial values match the registered defaults, for example 35 for the seat diameter,
            // 1.8 for the thickness and 0.1 for the fillet.
            double D = 35, W = 1.8, F=0.1;

            int intB = 0;

            double H = 32;

            int intC = 0;

            int L = 4;
            double V = 2.2, U = 0.8;

            int intD = 0;

            double A = 0.5, B = 0.5;

            // GetData results are not checked here, unlike the second coffee table, so reading
            // continues even if an input yields nothing.
            DA.GetData(0, ref oPt);

            DA.GetData(1, ref intA);

            DA.GetData(2, ref D);
            DA.GetData(3, ref W);
            DA.GetData(4, ref F);

            DA.GetData(5, ref intB);

            DA.GetData(6, ref H);

            DA.GetData(7, ref intC);

            DA.GetData(8, ref L);
            DA.GetData(9, ref V);
            DA.GetData(10, ref U);

            DA.GetData(11, ref intD);

            DA.GetData(12, ref A);
            DA.GetData(13, ref B);

            // A zero or negative seat diameter stops the solve with a warning. Each check below
            // works the same way, and only the first failure is reported.
            if (D <= 0)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Seat diameter must be greater than 0");
                return;
            }
            if (W <= 0)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Seat thickness must be greater than 0");
                return;
            }
            // Only zero or negative heights are rejected, so a height of 3 passes even though the
            // message recommends more than 5.
            if (H <= 0)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Stool heigh must be greater than 0. Recommended more than 5 units");
                return;
            }
            if (V <= 0)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Leg length must be greater than 0");
                return;
            }
            if (U <= 0)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Leg thickness must be greater than 0");
                return;
            }
            // Rejects a zero or negative value in either bulge; any positive pair passes this
            // check.
            if (A <= 0 || B <= 0)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Bulge must be between 0.1 and 1.25");
                return;
            }

            // Fillet is capped at half the seat thickness. With the default thickness 1.8 the cap
            // is 0.9: the default fillet 0.1 passes, while 1.0 stops the solve.
            if (F > W / 2)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Fillet radii must not be greater than the half of the seat thickness");
                return;
            }

            // Seat Breps come back as the return value and legs through resL; the leg count L is
            // passed as read.
            List<Brep> StoolTop = Stool_001_Cls.CreateStool001_(oPt, D, W, F, H, L, V, U, A, B, out List<Brep> resL);

            // Output indices follow RegisterOutputParams: seat list at 0, leg list at 1.
            DA.SetDataList(0, StoolTop);
            DA.SetDataList(1, resL);
        }
        protected override System.Drawing.Bitmap Icon
        {

            // Each read decodes the embedded Stool001 resource bytes into a new Bitmap, and the
            // MemoryStream is disposed when the using block ends.
            get
            {
                // Create a MemoryStream from the byte array
                using (var ms = new System.IO.MemoryStream(Properties.Resources.Stool001))
                {
                    // Create a Bitmap from the MemoryStream
                    return new System.Drawing.Bitmap(ms);
                }
            }
        }
        public override Guid ComponentGuid
        {
            // The fixed GUID identifies this component type in saved Grasshopper files, so
            // changing it stops existing definitions from finding the component.
            get { return new Guid("2EB872E2-695E-4CDB-ABB1-5107BBEE0CF1"); }
        }
    }
}
