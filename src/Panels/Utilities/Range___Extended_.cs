/*
 * A Grasshopper component that outputs a list of numbers spanning an interval, either by a step
 * count or, when the custom value is positive, by a custom division. SolveInstance reads the three
 * inputs in registration order, asks Range_Cls for both candidate lists and emits one of them.
 * AddedToDocument logs the placement only when monitoring is on.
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
    public class Range___Extended_ : GH_Component
    {
        public Range___Extended_()
          : base("Range (PrivoTo)", "RPX",
              "Generates a list of numbers within a given interval.",
              MyCategory.Category, // Host Tab
              "10. Utilities") // Panel
        {

        }
        /// <summary>
        /// Runs when the component is placed in a document. The base call goes first, then the
        /// usage log is sent only while SharedStates.Monitoring is true.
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
            pManager.AddIntervalParameter("Domain", "D", "Interval(domain) of number range", GH_ParamAccess.item, new Interval(0, 1));
            pManager.AddIntegerParameter("Steps", "S", "Number of steps", GH_ParamAccess.item, 10);
            pManager.AddNumberParameter("Custom Steps", "C", "If input is greater than 0 custom range division occurs according to this input", GH_ParamAccess.item, 0.0);
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddNumberParameter("Range", "I", "Range of numbers", GH_ParamAccess.list);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Without a valid license the component shows an error and emits nothing, so
            // downstream components receive empty data.
            if (!Initializer.IsLicenseValid)
            {
                base.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, SharedStates.ValidationMessage);
                return;
            }

            Interval domain = new Interval();
            int steps = 0;
            double customSteps = 0;
            // Indices 0 to 2 follow the order in RegisterInputParams, and any failed read stops
            // the solve with the output left empty.
            if (!DA.GetData(0, ref domain)) return;
            if (!DA.GetData(1, ref steps)) return;
            if (!DA.GetData(2, ref customSteps)) return;

            // Both lists are built on every solve, although only one of them is output.
            var rangeList = Range_Cls.GenerateRange(domain, steps);
            var customRangeList = Range_Cls.GenerateCustomRange(domain, customSteps);

            // With the defaults (domain 0 to 1, steps 10, custom 0), rangeList is output. A custom
            // value of 0.25 outputs customRangeList and ignores steps. Negative custom values also
            // fall back to rangeList.
            if (customSteps > 0)
            {
                DA.SetDataList(0, customRangeList);
                return;
            }
            DA.SetDataList(0, rangeList);
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                using (var ms = new System.IO.MemoryStream(global::PrivoTo.Properties.Resources.CustomRange))
                    return new Bitmap(ms);
            }
        }

        /// <summary>
        /// Grasshopper stores this GUID in saved files to find the component, so changing it
        /// orphans existing instances.
        /// </summary>
        public override Guid ComponentGuid => new Guid("77003AA9-5D1A-424A-9465-4D5835092ACA");
    }
}
