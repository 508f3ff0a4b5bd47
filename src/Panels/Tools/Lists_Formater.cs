/*
 * Two Grasshopper components that each turn a flat list of values into a single text pattern. One
 * reads booleans and calls ListFormater_Cls.FormatBooleanList, and the other reads numbers and
 * calls FormatNumericList. Each writes the returned string to its one output. Both log usage on
 * placement when SharedStates.Monitoring is set, stop early if the list input can't be read, and
 * decode an embedded icon.
 */
using Grasshopper.Kernel;
using PrivoTo.BK_Special_Classes;
using PrivoTo.Properties;
using PrivoTo.Specials_Globals;
using System;
using System.Collections.Generic;

namespace PrivoTo.Panels.Tools
{
    public class List_Formater__Boolean_ : GH_Component
    {
        public List_Formater__Boolean_()
            :base("List Formater (Boolean)", "LFB", "Converts a list of bools(true/false) into a formatted string pattern for referencing.", MyCategory.Category, "09. Tools") { }

        public override void AddedToDocument(GH_Document document)
        {
            base.AddedToDocument(document);
            if (SharedStates.Monitoring)
            {
                string tokenData = TokenGetterFromDirectory_Cls.GetTokenData();
                UsageLogger.LogComponentUsage(this.Name, tokenData);
            }
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // With list access the whole boolean list arrives in a single solve, so one formatted
            // string is produced per incoming list.
            pManager.AddBooleanParameter("Booleans", "B", "List of bools(true, false) to format", GH_ParamAccess.list);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddTextParameter("Formatted", "F", "Formatted string output", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            List<bool> booleans = new List<bool>();

            // If reading the list fails, the solve ends without setting F.
            if (!DA.GetDataList(0, booleans)) return;

            // Format the boolean list into a string
            string formattedOutput = ListFormater_Cls.FormatBooleanList(booleans);

            // Set the output value
            DA.SetData(0, formattedOutput);
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                // The FormaterBool resource is decoded into a new Bitmap on every getter call.
                using (var ms = new System.IO.MemoryStream(Resources.FormaterBool))
                {
                    return new System.Drawing.Bitmap(ms);
                }
            }
        }

        /// <summary>
        /// This GUID differs from the numeric formatter's, because Grasshopper tells saved
        /// component types apart by their identifiers.
        /// </summary>
        public override Guid ComponentGuid => new Guid("2E8C2510-1AC0-4D3F-97D4-3913ECD716C6");
    }

    public class List_Formater__Numeric_ : GH_Component
    {
        public List_Formater__Numeric_()
            :base("List Formater (Numeric)", "LFN", "Converts a list of integers or doubles into a formatted string pattern for referencing.", MyCategory.Category, "09. Tools") { }

        public override void AddedToDocument(GH_Document document)
        {
            base.AddedToDocument(document);
            if (SharedStates.Monitoring)
            {
                string tokenData = TokenGetterFromDirectory_Cls.GetTokenData();
                UsageLogger.LogComponentUsage(this.Name, tokenData);
            }
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // A number parameter delivers doubles, so integer input arrives as whole-valued
            // doubles, e.g. 3 becomes 3.0, before formatting.
            pManager.AddNumberParameter("Numbers", "N", "List of numbers(integer, double) to format", GH_ParamAccess.list);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddTextParameter("Formatted", "F", "Formatted string output", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            List<double> numbers = new List<double>();

            // As in the boolean variant, a failed read leaves F unset for this solve.
            if (!DA.GetDataList(0, numbers)) return;

            // Format the numeric list into a string
            string formattedOutput = ListFormater_Cls.FormatNumericList(numbers);

            // Set the output value
            DA.SetData(0, formattedOutput);
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                // The FormaterNumber resource is decoded into a new Bitmap each time the icon is
                // requested.
                using (var ms = new System.IO.MemoryStream(Resources.FormaterNumber))
                {
                    return new System.Drawing.Bitmap(ms);
                }
            }
        }

        /// <summary>
        /// Each formatter keeps its own identifier, so saved documents restore the correct variant.
        /// </summary>
        public override Guid ComponentGuid => new Guid("3811A19C-4E42-4A9F-A06D-24125E5A8212");
    }
}
