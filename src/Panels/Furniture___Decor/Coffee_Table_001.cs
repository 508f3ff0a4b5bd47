/*
 * Defines a Grasshopper component that reads fifteen inputs describing a coffee table, passes them
 * to CoffeeTable_001_Cls.CreateCoffeeTable001_ and publishes the leg, supports and tabletop Breps
 * it returns. The component can log its placement when monitoring is on. Its solve step stops with
 * an error while the license flag is not valid. The indices used in SolveInstance must line up
 * with the order in which RegisterInputParams adds the inputs, including the unnamed integer
 * inputs between groups.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Rhino.Geometry;

using PrivoTo.Specials_Globals; 
using PrivoTo.BK_Prop_Classes;
using PrivoTo.PluginInitializer;


// Description:
// This component creates a coffee table with customizable dimensions and parameters.


namespace PrivoTo.Panels.Furniture___Decor
{
    public class Coffee_Table_001 : GH_Component
    {
        public Coffee_Table_001()
          : base("Coffee Table 001", "CT 001",
              "Construct a coffee table 001",
              MyCategory.Category,
              "02. Furniture & Decor")
        { }

        public override void AddedToDocument(GH_Document document)
        {
            base.AddedToDocument(document);

            // Logging happens only while the shared Monitoring flag is set, and the name logged is
            // this component's Name, "Coffee Table 001".
            if (SharedStates.Monitoring)
            {
                // Log the component usage
                string jsonContent = TokenGetterFromDirectory_Cls.GetTokenData();
                UsageLogger.LogComponentUsage(Name, jsonContent);
            }
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddPointParameter("Origin Point", "oPt", "Origin point of the coffee table", GH_ParamAccess.item);

            // Unnamed integer inputs separate the parameter groups. Each one still takes an index,
            // so diameter is index 2 and the supports end at index 14.
            pManager.AddIntegerParameter("", "", "", GH_ParamAccess.item, 0);

            // Diameter and height are registered as integer inputs and read into int locals, while
            // the board, leg and support sizes below are doubles.
            pManager.AddIntegerParameter("Table Diameter", "D", "Diameter  of the coffee table in units", GH_ParamAccess.item, 110);
            pManager.AddIntegerParameter("Table Height", "H", "Height of the coffee table in units", GH_ParamAccess.item, 45);

            pManager.AddIntegerParameter("", "", "", GH_ParamAccess.item, 0);

            pManager.AddNumberParameter("Tabletop Thickness", "TT", "Thickness of the top board", GH_ParamAccess.item, 2.1);
            pManager.AddNumberParameter("Tabletop Offset", "O", "Thickness of the top board", GH_ParamAccess.item, 8);
            pManager.AddNumberParameter("Tabletop Bevel", "B", "Bevel of the top board", GH_ParamAccess.item, 0.2);

            pManager.AddIntegerParameter("", "", "", GH_ParamAccess.item, 0);

            pManager.AddIntegerParameter("Leg Amount", "LG", "Leg count", GH_ParamAccess.item, 3);
            pManager.AddNumberParameter("Leg Thickness", "LH", "Thickness of the table leg", GH_ParamAccess.item, 1.4);
            pManager.AddNumberParameter("Leg Width", "LW", "Controling leg width", GH_ParamAccess.item, 10);

            pManager.AddIntegerParameter("", "", "", GH_ParamAccess.item, 0);

            pManager.AddNumberParameter("Support Height", "SH", "Height of supports", GH_ParamAccess.item, 2);
            pManager.AddNumberParameter("Support Diameter", "SD", "Diameter of supports", GH_ParamAccess.item, 2.1);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddBrepParameter("Leg", "L", "Leg of the coffe table", GH_ParamAccess.item);
            pManager.AddBrepParameter("Supports", "Sup", "Support of the coffe table", GH_ParamAccess.list);
            pManager.AddBrepParameter("Tabletop", "TT", "Tabletop of the coffe table", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {

            // License gate: when it fails, an error is shown and the method returns before any
            // input is read, so all three outputs stay empty for this solve.
            if (!Initializer.IsLicenseValid)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, SharedStates.ValidationMessage);
                return;
            }

            
            // Locals start at zero. Each GetData below fills its local from the input at the same
            // index, so registered defaults such as 110 for the diameter and 45 for the height
            // apply when nothing is connected.
            Point3d oPt = new Point3d();

            int intA = 0;

            int D = 0;
            int H = 0;

            int intB = 0;

            double TT = 0;
            double O = 0;
            double B = 0;

            int intC = 0;

            int LG = 0;
            double LH = 0;
            double LW = 0;

            int intD = 0;

            double SH = 0;
            double SD = 0;

            DA.GetData(0, ref oPt);

            DA.GetData(1, ref intA);

            DA.GetData(2, ref D);
            DA.GetData(3, ref H);

            DA.GetData(4, ref intB);

            DA.GetData(5, ref TT);
            DA.GetData(6, ref O);
            DA.GetData(7, ref B);

            DA.GetData(8, ref intC);

            DA.GetData(9, ref LG);
            DA.GetData(10, ref LH);
            DA.GetData(11, ref LW);

            DA.GetData(12, ref intD);

            DA.GetData(13, ref SH);
            DA.GetData(14, ref SD);



            // All geometry comes from CoffeeTable_001_Cls. Values go in without range checks, and
            // the leg, the supports list and the tabletop come back through out parameters.
            CoffeeTable_001_Cls.CreateCoffeeTable001_(oPt, D, H, TT, O, B, LG, LH, LW, SH, SD, out Brep resLeg, out List<Brep> resSup, out Brep resTT);

             
            // Output indices follow RegisterOutputParams: leg at 0, supports list at 1, tabletop
            // at 2.
            DA.SetData(0, resLeg);
            DA.SetDataList(1, resSup);
            DA.SetData(2, resTT);
        }
        protected override System.Drawing.Bitmap Icon
        {

            // Each read decodes the embedded CoffeTable001 resource bytes into a new Bitmap, and
            // the MemoryStream is disposed when the using block ends.
            get
            {
                // Create a MemoryStream from the byte array
                using (var ms = new System.IO.MemoryStream(Properties.Resources.CoffeTable001))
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
            get { return new Guid("5E886416-0BE3-4686-9836-AC18A5A4743E"); }
        }
    }
}
