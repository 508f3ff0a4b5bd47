/*
 * A Grasshopper component that cuts one curve with a list of cutter curves and returns the
 * remaining pieces. SolveInstance reads the base curve and the cutters, calls
 * TrimCurveByCurve_Cls.MakeTrim and outputs its list. Placing the component logs usage when
 * monitoring is on.
 */
using Grasshopper.Kernel;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using PrivoTo;
using PrivoTo.BK_Base_Classes;
using System.Net.Http;
using System.IO;
using System.Drawing;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Rhino.Geometry;
using PrivoTo.Specials_Globals;
using PrivoTo.PluginInitializer;

namespace PrivoTo.Panels.Utilities
{
    public class Trim_Curve_By_Curve_s_ : GH_Component
    {

        public Trim_Curve_By_Curve_s_()
          : base("Trim Curve By Curve(s)", "TC",
              "Trim an input curve by cutter curve(s)",
              MyCategory.Category, // Host Tab
              "10. Utilities") // Panel
        { }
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
            pManager.AddCurveParameter("Curve To Trim", "C", "Base curve to trim", GH_ParamAccess.item);
            // With list access, all cutter curves arrive in one solve as a single list rather than
            // one solve per cutter.
            pManager.AddCurveParameter("Cutter Curves", "CC", "List of curves to trim with", GH_ParamAccess.list);
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddCurveParameter("Trimmed Curve", "TC", "Remaining segments of input curve after trimming", GH_ParamAccess.list);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            if (!Initializer.IsLicenseValid)
            {
                base.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, SharedStates.ValidationMessage);
                return;
            }

            Curve crvToTrim = null;
            List<Curve> cutterCrvs = new List<Curve>();

            
            // The extra null test stops the solve when GetData succeeds but leaves crvToTrim null,
            // so MakeTrim never receives a null base curve.
            if (!DA.GetData(0, ref crvToTrim) || crvToTrim == null) return;            
            // When no cutters are supplied, GetDataList reports failure, so the output stays empty
            // rather than passing the input curve through.
            if (!DA.GetDataList(1, cutterCrvs)) return;

            List<Curve> trimResult = TrimCurveByCurve_Cls.MakeTrim(crvToTrim, cutterCrvs);

            DA.SetDataList(0, trimResult);

        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                using (var ms = new System.IO.MemoryStream(global::PrivoTo.Properties.Resources.TrimCurveByCurve))
                    return new Bitmap(ms);
            }
        }

        /// <summary>
        /// This is a fixed identity for saved documents and must not be changed.
        /// </summary>
        public override Guid ComponentGuid => new Guid("C8AF76DB-CE48-47AC-8247-0C22E30D586F");
    }
}
