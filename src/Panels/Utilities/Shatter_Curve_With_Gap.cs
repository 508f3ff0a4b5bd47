/*
 * A Grasshopper component that divides a curve into a given number of pieces separated by gaps,
 * and also reports the division points and their parameters. SolveInstance collects the curve,
 * count, gap and end flag in registration order and hands them to
 * ShatterCurveWithGap_Cls.ShatterWithGap_. The returned segments and two out arrays fill the three
 * outputs. Placing the component logs its use when monitoring is enabled.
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
    public class Shatter_Curve_With_Gap : GH_Component
    {
        public Shatter_Curve_With_Gap()
          : base("Shatter Curve With Gap", "ShatterCrv",
              "Divide curve with gap",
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
            pManager.AddCurveParameter("Curve", "C", "Input Curve", GH_ParamAccess.item);
            // The defaults are 5 segments and a gap of 12.0, and neither value is range-checked in
            // this class.
            pManager.AddIntegerParameter("Count", "N", "Number of segments the curve is divided", GH_ParamAccess.item, 5);
            pManager.AddNumberParameter("Gap", "G", "Gap between divided curve's segments", GH_ParamAccess.item, 12.0);
            // Defaults to true and is forwarded as it is; its effect on the curve ends is decided
            // by the helper.
            pManager.AddBooleanParameter("IncludeEnds", "B", "Bool if logic affects Ends", GH_ParamAccess.item, true);
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddCurveParameter("Segments", "Seg", "Resulted segments", GH_ParamAccess.list);
            pManager.AddPointParameter("Points", "Pt", "Points on curve division places", GH_ParamAccess.list);
            pManager.AddNumberParameter("Parameters", "Pr", "Parameters on curve division places", GH_ParamAccess.list);

        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // A license failure shows the validation message as an error and leaves every output
            // empty.
            if (!Initializer.IsLicenseValid)
            {
                base.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, SharedStates.ValidationMessage);
                return;
            }

            Curve curveToDivide = null;
            int numberOfSegments = 0;
            double gapBetweenSegments = 0.0;
            bool includeEnds = true;
            // Any input without data stops the solve. Only the curve lacks a default, so it is the
            // usual cause.
            if (!DA.GetData(0, ref curveToDivide)) return;
            if (!DA.GetData(1, ref numberOfSegments)) return;
            if (!DA.GetData(2, ref gapBetweenSegments)) return;
            if (!DA.GetData(3, ref includeEnds)) return;

            // The helper fills points and parameters as arrays through out parameters, and they go
            // straight to outputs 1 and 2.
            var segments = ShatterCurveWithGap_Cls.ShatterWithGap_(curveToDivide, numberOfSegments, gapBetweenSegments, includeEnds, out Point3d[] points, out double[] parameters);
            DA.SetDataList(0, segments);
            DA.SetDataList(1, points);
            DA.SetDataList(2, parameters);
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                using (var ms = new System.IO.MemoryStream(global::PrivoTo.Properties.Resources.ShatterCurveWithGap))
                    return new Bitmap(ms);
            }
        }

        /// <summary>
        /// This stable identifier lets Grasshopper reload the component from saved files.
        /// </summary>
        public override Guid ComponentGuid => new Guid("A8AD97DB-990F-4733-A091-4B8E4A8E0C0E");

    }
}
