/*
 * A Grasshopper component that copies one geometry into a grid of rows, columns and Z layers on a
 * chosen plane, with separate spacing per axis and a numeric rule for placement priority.
 * SolveInstance reads the nine inputs in registration order, stops at the first missing one and
 * passes them unchanged to ArrayRectangularExtended_Cls.CreateRectangularArray. The helper's list
 * becomes the single output. AddedToDocument sends a usage log only while monitoring is switched
 * on.
 */
using Grasshopper.Kernel;
using Rhino.Geometry;
using System;
using PrivoTo;
using PrivoTo.BK_Base_Classes;
using System.Net.Http;
using System.IO;
using System.Drawing;
using Grasshopper.Kernel;
using Rhino.Geometry;
using PrivoTo.Specials_Globals;
using PrivoTo.PluginInitializer;

namespace PrivoTo.Panels.Utilities
{
    public class Rectangular_Array : GH_Component
    {

        public Rectangular_Array()
          : base("Rectangular Array (PrivoTo)", "RA",
              "Creates a rectangular array of geometries on a defined plane.",
              MyCategory.Category, // Host Tab
              "10. Utilities") // Panel
        {
        }
        public override void AddedToDocument(GH_Document document)
        {
            base.AddedToDocument(document);

            if (SharedStates.Monitoring)
            {
                string tokenData = TokenGetterFromDirectory_Cls.GetTokenData();
                UsageLogger.LogComponentUsage(this.Name, tokenData);
            }
        }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // The base geometry has no default, so until something is connected GetData fails and
            // the solve returns with no output.
            pManager.AddGeometryParameter("Base Geometry", "Geo", "Geometry to replicate", GH_ParamAccess.item);         
            pManager.AddIntegerParameter("Rows", "R", "Number of rows in the array", GH_ParamAccess.item, 5);
            pManager.AddIntegerParameter("Columns", "C", "Number of columns in the array", GH_ParamAccess.item, 3);
            // Layers default to 0 rather than 1, and how a zero count is handled is left to the
            // array helper.
            pManager.AddIntegerParameter("Layers (Z)", "L", "Number of layers(Z) in the array", GH_ParamAccess.item, 0);
            pManager.AddNumberParameter("Row Spacing", "RS", "Spacing between rows (Y-axis)", GH_ParamAccess.item, 25.0);
            pManager.AddNumberParameter("Column Spacing", "CS", "Spacing between columns (X-axis)", GH_ParamAccess.item, 25.0);
            pManager.AddNumberParameter("Z Spacing", "ZS", "Spacing between layers (Z-axis)", GH_ParamAccess.item, 25.0);
            pManager.AddPlaneParameter("Plane", "Plane", "Plane for the array orientation", GH_ParamAccess.item, Plane.WorldXY);
            // Per this description, 1 selects column-first, 2 selects layer-first, and any other
            // value, including the default 0, selects row-first. The number is forwarded as pRule
            // without any check here.
            pManager.AddIntegerParameter("Priority Rule", "R", "Define array placement priority:\n 1 - colomn-first\n 2 - layer(Z)-first\n any other value - row-first. default", GH_ParamAccess.item, 0);
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("Array of Geometries", "Array", "Array of geometries in rows and columns", GH_ParamAccess.list);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // A failed license check reports SharedStates.ValidationMessage as an error and skips
            // all work.
            if (!Initializer.IsLicenseValid)
            {
                base.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, SharedStates.ValidationMessage);
                return;
            }

            GeometryBase inputGeometry = null;
            int rows = 0, columns = 0, layers = 0;
            double rowSpacing = 0.0, columnSpacing = 0.0, layerSpacing = 0.0;
            Plane plane = Plane.WorldXY;
            int pRule = 0;
            // Reads must use the same indices as registration, from 0 for the geometry through 8
            // for the priority rule.
            if (!DA.GetData(0, ref inputGeometry)) return;
            if (!DA.GetData(1, ref rows)) return;
            if (!DA.GetData(2, ref columns)) return;
            if (!DA.GetData(3, ref layers)) return;
            if (!DA.GetData(4, ref rowSpacing)) return;
            if (!DA.GetData(5, ref columnSpacing)) return;
            if (!DA.GetData(6, ref layerSpacing)) return;
            if (!DA.GetData(7, ref plane)) return;
            if (!DA.GetData(8, ref pRule)) return;



            // No range checks happen in this class, so negative counts or spacings reach the
            // helper as given.
            var arrayList = ArrayRectangularExtended_Cls.CreateRectangularArray(inputGeometry, rows, columns, layers, rowSpacing, columnSpacing, layerSpacing, plane, pRule);
            DA.SetDataList(0, arrayList);
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                using (var ms = new System.IO.MemoryStream(global::PrivoTo.Properties.Resources.RectangularArray))
                    return new Bitmap(ms);
            }
        }

        /// <summary>
        /// The GUID ties saved documents to this component, so it must stay fixed.
        /// </summary>
        public override Guid ComponentGuid => new Guid("CFCFE437-CCF5-419A-BD79-00B5DCB0BA81");
    }
}
