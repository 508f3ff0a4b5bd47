/*
 * A Grasshopper component that trims a set length off the segments of a polyline curve, and
 * optionally also at the curve's outer start and end. SolveInstance reads the curve, the trim
 * length and the ends flag. ShortenSegments_Cls.Process then returns the shortened pieces as the
 * single list output.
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
    public class Shorten_Segments : GH_Component
    {

        public Shorten_Segments()
          : base("Shorten Segments", "SH",
              "Shorten segments of the polyline curve",
              MyCategory.Category, // Host Tab
              "10. Utilities") // Panel
        { }
        /// <summary>
        /// Runs once when the component is dropped into a document, and usage is logged only under
        /// SharedStates.Monitoring.
        /// </summary>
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
            pManager.AddCurveParameter("Curve", "C", "Input polyline whose individual segments will be trimmed", GH_ParamAccess.item);
            // The default trim is 1 unit. Negative or oversized values are not filtered here and
            // go straight to Process.
            pManager.AddNumberParameter("Trim", "T", "Length to trim each segment of the polyline", GH_ParamAccess.item, 1);
            // Defaults to false, so by this description only the inner ends of the segments are
            // trimmed unless the flag is set.
            pManager.AddBooleanParameter("Include Ends", "B", "If true, trimming is also applied to the first segment's start and the last segment's end sides.'", GH_ParamAccess.item, false);
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddCurveParameter("Trimmed Segments", "S", "Returns shorten segments", GH_ParamAccess.list);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            if (!Initializer.IsLicenseValid)
            {
                base.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, SharedStates.ValidationMessage);
                return;
            }

            Curve curve = null;
            double length = 0.0;
            bool includeEnds = false;
            // Only the curve has no default, and without it the solve stops before Process is
            // called.
            if (!DA.GetData(0, ref curve)) return;
            if (!DA.GetData(1, ref length)) return;
            if (!DA.GetData(2, ref includeEnds)) return;

            // The curve is passed as a general Curve, and no check in this class confirms that it
            // is a polyline.
            var trimmedCurves = ShortenSegments_Cls.Process(curve, length, includeEnds);

            DA.SetDataList(0, trimmedCurves);
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                using (var ms = new System.IO.MemoryStream(global::PrivoTo.Properties.Resources.ShortenSegments))
                    return new Bitmap(ms);
            }
        }

        public override Guid ComponentGuid => new Guid("C3626808-A34A-4A25-BE08-BA7D13D18EA4");
    }
}
