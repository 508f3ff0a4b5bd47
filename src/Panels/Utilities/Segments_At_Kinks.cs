/*
 * A Grasshopper component that finds the kinks of a curve and returns, for each kink, a segment of
 * the requested length together with the kink point and its curve parameter. SolveInstance reads
 * the curve and the length, calls SegmentsAtKinks_Cls.SegmentsAtKinks_ once, and spreads its
 * return value and two out lists across the three outputs.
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
    public class Segments_At_Kinks : GH_Component
    {
     
        public Segments_At_Kinks()
          : base("Segments At Kinks", "SegKinks",
              "Get the segments of the curve at kinky places with desire length",
              MyCategory.Category,
              "10. Utilities")
        { }
        /// <summary>
        /// After base registration, logs this component's Name with token data from
        /// TokenGetterFromDirectory_Cls, but only when SharedStates.Monitoring is set.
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
            pManager.AddCurveParameter("Curve", "C", "Input Curve", GH_ParamAccess.item);
            // Defaults to 5.0 in the curve's model units, and the value is not validated before
            // the helper call.
            pManager.AddNumberParameter("Segment Length", "L", "Length of the segment at kinky places", GH_ParamAccess.item, 5.0);
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddCurveParameter("Segment", "S", "Segment(s) at kink places", GH_ParamAccess.list);
            pManager.AddPointParameter("Point", "P", "Point(s) at kink places", GH_ParamAccess.list);
            pManager.AddNumberParameter("Parameter", "T", "Parameter(s) at kink places", GH_ParamAccess.list);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            if (!Initializer.IsLicenseValid)
            {
                base.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, SharedStates.ValidationMessage);
                return;
            }

            Curve curve = null;
            double segmentLength = 0.0;
            // The curve has no default, so an unconnected input ends the solve here.
            if (!DA.GetData(0, ref curve)) return;
            if (!DA.GetData(1, ref segmentLength)) return;

            // One call yields all three lists: the return value goes to output 0, and the two out
            // values go to outputs 1 and 2.
            var segments = SegmentsAtKinks_Cls.SegmentsAtKinks_(curve, segmentLength, out var points, out var parameters);
            DA.SetDataList(0, segments);
            DA.SetDataList(1, points);
            DA.SetDataList(2, parameters);
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                using (var ms = new System.IO.MemoryStream(global::PrivoTo.Properties.Resources.SegmentsAtKinkPlaces))
                    return new Bitmap(ms);
            }
        }

        /// <summary>
        /// Keep this GUID fixed, because saved definitions locate the component by it.
        /// </summary>
        public override Guid ComponentGuid => new Guid("1FB397A0-4920-4A2B-B4A1-BFC148502B0C");

    }
}
