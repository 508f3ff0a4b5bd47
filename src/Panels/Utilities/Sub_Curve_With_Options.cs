/*
 * A Grasshopper component that removes a given length from the start, the end or both ends of a
 * curve. SolveInstance reads the curve, length and option, and rejects with a warning any length
 * that would leave nothing for the chosen option. It then calls
 * SubCurveWithOptions_Cls.TrimCurveDinamically_ and outputs its single curve.
 */
using Grasshopper.Kernel;
using Rhino.Geometry;
using System;
using System.Linq;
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
    public class Sub_Curve_With_Options : GH_Component
    {

        public Sub_Curve_With_Options()
          : base("Sub-Curve With Options", "SC",
              "Remove portion of the curve by desired length",
              MyCategory.Category,
              "10. Utilities")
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
            pManager.AddCurveParameter("Curve", "C", "Input curve", GH_ParamAccess.item);
            // Length has no default, so the component stays idle until a value is supplied.
            pManager.AddNumberParameter("Length", "L", "Length to subtract from both ends of the curve", GH_ParamAccess.item);
            pManager.AddIntegerParameter("Option", "O", "Trim option: 0 - Both, 1 - Start, 2 - End", GH_ParamAccess.item, 0);
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddCurveParameter("SubCurve", "SC", "Resulting sub-curve", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            if (!Initializer.IsLicenseValid)
            {
                base.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, SharedStates.ValidationMessage);
                return;
            }
            // The curve, length and option are read at indices 0, 1 and 2 in registration order,
            // and a missing value ends the solve.
            Curve curve = null;
            double length = 0.0;
            int opt = 0;
            if (!DA.GetData(0, ref curve)) return;
            if (!DA.GetData(1, ref length)) return;
            if (!DA.GetData(2, ref opt)) return;

            if (opt == 0)
            {
                // Both ends lose the length, so it must be positive and below half the curve
                // length. For a curve of length 10, 4.9 passes, while 5 fails because 5 from each
                // end would use the whole curve.
                if (length >= curve.GetLength() / 2 || length <= 0)
                {
                    base.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Subtraction length is less or equal 0 or more than half of the input curve length.");
                    return;
                }
            }
            if (opt == 1 || opt == 2)
            {
                // Only one end is trimmed, so the full curve length is the limit. With a curve of
                // length 10, 9.9 passes and 10 is rejected.
                if (length >= curve.GetLength() || length <= 0)
                {
                    base.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Subtraction length is less or equal 0 or more than the input curve length.");
                    return;
                }
            }

            // Option values outside 0 to 2 pass neither check and arrive here with the length
            // unvalidated.
            var subCurve = SubCurveWithOptions_Cls.TrimCurveDinamically_(curve, length, opt);
            DA.SetData(0, subCurve);
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                using (var ms = new System.IO.MemoryStream(global::PrivoTo.Properties.Resources.SubCurveWithOptions))
                    return new Bitmap(ms);
            }
        }

        /// <summary>
        /// This GUID must not change, or documents that use this component will lose it.
        /// </summary>
        public override Guid ComponentGuid => new Guid("74B648F4-4687-426F-9D47-7F99243F1CC1");

    }
}
