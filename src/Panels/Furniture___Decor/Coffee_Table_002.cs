/*
 * Defines a Grasshopper component that reads twelve inputs for a second coffee table design,
 * passes them to CoffeeTable_002_Cls.CreateCoffeeTable002 and publishes top, middle, leg and
 * centerpiece outputs. Every non-spacer input is required: if any of those GetData calls fails,
 * SolveInstance returns without setting outputs. As in the first table component, placement can be
 * logged under the Monitoring flag, and solving is blocked while the license flag is invalid.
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
    public class Coffee_Table_002 : GH_Component
    {
        public Coffee_Table_002()
          : base("Coffee Table 002", "CT 002",
              "Construct a coffee table 002",
              MyCategory.Category,
              "02. Furniture & Decor")
        { }

        public override void AddedToDocument(GH_Document document)
        {
            base.AddedToDocument(document);

            // Logging runs only while the shared Monitoring flag is set, and it records this
            // component's Name together with the token data read just before.
            if (SharedStates.Monitoring)
            {
                // Log the component usage
                string jsonContent = TokenGetterFromDirectory_Cls.GetTokenData();
                UsageLogger.LogComponentUsage(Name, jsonContent);
            }
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddPointParameter("Origin Point", "C", "Center of the table", GH_ParamAccess.item);

            pManager.AddIntegerParameter("", "", "", GH_ParamAccess.item, 0); // spacer

            // Diameter and Deviation are doubles, and both reach the builder unchanged. The
            // Deviation description ties it to the Reuleaux toggle being false.
            pManager.AddNumberParameter("Diameter", "R", "Radius of the circumscribed circle", GH_ParamAccess.item, 110);
            pManager.AddNumberParameter("Deviation", "D", "Manipulate deviation for different result, use when Reuleaux is set to false", GH_ParamAccess.item, 8);
            pManager.AddBooleanParameter("Toggle Reuleaux", "Reu", "Use Reuleaux curve proportions", GH_ParamAccess.item, false);
            // Height is an integer input, while panel thickness, middle panel height, leg offset
            // and leg thickness are doubles.
            pManager.AddIntegerParameter("Table Height", "H", "Height of the table in units", GH_ParamAccess.item, 35);

            pManager.AddNumberParameter("Panel Thickness", "PT", "Thickness of the table panel in units", GH_ParamAccess.item, 0.6);
            pManager.AddBooleanParameter("Bevel", "B", "Toggle for beveled panel edges", GH_ParamAccess.item, false);
            pManager.AddIntegerParameter("", "", "", GH_ParamAccess.item, 0); // spacer
            pManager.AddNumberParameter("Middle Panel Height", "MH", "Height of the middle panel in units", GH_ParamAccess.item, 6);
            pManager.AddNumberParameter("Leg Offset", "LO", "Distance from center to leg positions in units", GH_ParamAccess.item, 10.0);
            pManager.AddNumberParameter("Leg Thickness", "LT", "Thickness of each leg in units", GH_ParamAccess.item, 2.2);
        }

        protected override void  RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddBrepParameter("Top", "T", "Top panel of the table", GH_ParamAccess.item);
            pManager.AddBrepParameter("Mid", "M", "Middle panel of the table", GH_ParamAccess.item);
            // Legs are registered as a generic geometry list rather than Breps, matching the
            // List<GeometryBase> the builder returns.
            pManager.AddGeometryParameter("Leg", "L", "Legs of the table", GH_ParamAccess.list);
            pManager.AddBrepParameter("Centerpiece", "C", "Central wooden component", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {

            // License gate: an error message and an early return leave all four outputs empty.
            if (!Initializer.IsLicenseValid)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, SharedStates.ValidationMessage);
                return;
            }

            
            // These initial values are replaced by each successful GetData below; the locals are
            // declared in input order.
            Point3d oPt = new Point3d();
            int intA = 0;
            double Diameter = 110, Deviation = 8;
            bool Reulaux = false;
            int THeight = 35;
            double PThickness = 6;
            bool Bevel = false;
            int intB = 0;
            double MHeight = 6;
            double LOffset = 10;
            double LThickness = 2.2;

            // A false return from GetData means no value was collected. It ends the solve at that
            // input with all four outputs unset. The two spacer reads are the only unchecked ones.
            if (!DA.GetData(0, ref oPt)) return;
            DA.GetData(1, ref intA); // spacer
            if (!DA.GetData(2, ref Diameter)) return;
            if (!DA.GetData(3, ref Deviation)) return;
            if (!DA.GetData(4, ref Reulaux)) return;
            if (!DA.GetData(5, ref THeight)) return;
            if (!DA.GetData(6, ref PThickness)) return;
            if (!DA.GetData(7, ref Bevel)) return;
            DA.GetData(8, ref intB); // spacer
            if (!DA.GetData(9, ref MHeight)) return;
            if (!DA.GetData(10, ref LOffset)) return;
            if (!DA.GetData(11, ref LThickness)) return;

            // Argument order follows the builder's signature rather than the input indices. The
            // spacers are left out, and THeight goes in as an int.
            CoffeeTable_002_Cls.CreateCoffeeTable002(
                oPt,
                Diameter,        
                Deviation,           
                Reulaux,       
                THeight,           
                PThickness, 
                Bevel,        
                MHeight,
                LOffset,
                LThickness, 
                out Brep resT,
                out Brep resM,
                out List<GeometryBase> resL,
                out Brep resC
            );

            // Output indices follow RegisterOutputParams: top 0, mid 1, leg list 2, centerpiece 3.
            DA.SetData(0, resT);
            DA.SetData(1, resM);
            DA.SetDataList(2, resL);
            DA.SetData(3, resC);
        }
        protected override System.Drawing.Bitmap Icon
        {

            // Each read decodes the embedded CoffeTable002 resource bytes into a new Bitmap, and
            // the MemoryStream is disposed when the using block ends.
            get
            {
                // Create a MemoryStream from the byte array
                using (var ms = new System.IO.MemoryStream(Properties.Resources.CoffeTable002))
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
            get { return new Guid("D5CAD2D4-3ACC-42C7-8C3C-CAF9CBE9DDCE"); }
        }
    }
}
