/*
 * A Grasshopper component that takes a generic list and a pattern string, passes both to
 * ItemSelector_Cls.SelectAndSplitByPattern, and sends the two lists it returns to outputs S and R,
 * with each item first unwrapped by GooConverter_Cls. When the component is placed in a document
 * and SharedStates.Monitoring is on, its name is logged together with the token data.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using PrivoTo.BK_Special_Classes;
using PrivoTo.Properties;
using PrivoTo.Specials_Globals;
using System;
using System.Collections.Generic;

namespace PrivoTo.Panels.Tools
{
    public class Item_Selector : GH_Component
    {
        public Item_Selector()
            :base("Item Selector", "ItemSelector", "Selects items from a list based on index pattern and returns the selected and remaining items.", MyCategory.Category, "09. Tools") { }

        public override void AddedToDocument(GH_Document document)
        {
            // Base handling runs before the optional usage logging, whatever the Monitoring flag
            // is.
            base.AddedToDocument(document);
            if (SharedStates.Monitoring)
            {
                string tokenData = TokenGetterFromDirectory_Cls.GetTokenData();
                UsageLogger.LogComponentUsage(this.Name, tokenData);
            }
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddGenericParameter("List", "L", "List of items to select from", GH_ParamAccess.list);
            // The pattern has item access while the list has list access, so each solve pairs one
            // pattern string with the whole list.
            pManager.AddTextParameter("Index Pattern", "P", "Pattern string for selecting items, e.g. ([0], [2]-[4], [6])", GH_ParamAccess.item);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("Selected", "S", "Items selected by pattern", GH_ParamAccess.list);
            pManager.AddGenericParameter("Remaining", "R", "Items remained", GH_ParamAccess.list);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            List<IGH_Goo> inputList = new List<IGH_Goo>();
            string pattern = string.Empty;
            // If either input can't be read, the solve ends here and neither output is set for
            // this iteration.
            if (!DA.GetDataList(0, inputList)) return;
            if (!DA.GetData(1, ref pattern)) return;

            // Split the input list into selected and remaining items using the pattern
            var (selected, remaining) = ItemSelector_Cls.SelectAndSplitByPattern(inputList, pattern);

            // Convert selected and remaining items to generic objects
            List<object> outputSelected = selected.ConvertAll(item => GooConverter_Cls.ConvertGooToObject(item));
            // Both lists go through the same conversion, so S and R carry plain objects instead of
            // goo wrappers.
            List<object> outputRemaining = remaining.ConvertAll(item => GooConverter_Cls.ConvertGooToObject(item));

            // Set the output values
            DA.SetDataList(0, outputSelected);
            DA.SetDataList(1, outputRemaining);
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                // The Selector resource bytes are wrapped in a stream, and a new Bitmap is decoded
                // on each access to the getter.
                using (var ms = new System.IO.MemoryStream(Resources.Selector))
                {
                    return new System.Drawing.Bitmap(ms);
                }
            }
        }

        /// <summary>
        /// Grasshopper matches saved instances to this component by this fixed identifier, so
        /// changing it breaks files that already contain the component.
        /// </summary>
        public override Guid ComponentGuid => new Guid("8C667119-B96B-45BA-9F85-61353AF545D6");
    }
}
