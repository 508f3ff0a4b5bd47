/*
 * A Grasshopper component that collects opening, frame, casing, sill and wall-check settings, most
 * of them as text, and passes them on unparsed to an OpeningFramingCasing_Cls. It outputs that
 * object wrapped in Goo_OpeningFramingCasing. The inputs are bound by position: the order in
 * RegisterInputParams must match the indices in SolveInstance. Three unnamed integer inputs hold
 * slots 5, 13 and 22 so that the later indices do not move.
 */
using Grasshopper.Kernel;
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using PrivoTo.Properties;


namespace PrivoTo.Panels.Others
{
    public class OpeningFramingCasing_Properties : GH_Component
    {
        /// <summary>
        /// Sets the display name, nickname, description, the category from Specials_Globals and the
        /// "Others" subcategory.
        /// </summary>
        public OpeningFramingCasing_Properties()
          : base("OpeningFramingCasing Properties", "OFC_P",
              "Properties for GH component \"Opening & Framing & Casing\"",
              Specials_Globals.MyCategory.Category, "Others")
        {
        }

        /// <summary>
        /// The registration order defines input indices 0 to 25. Inserting or removing one input
        /// shifts every later index and breaks the matching GetData calls. Each input has a
        /// default, so an input with nothing wired to it still supplies a value.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddBooleanParameter("Create Opening", "O", "Enable to cut openings in the wall", GH_ParamAccess.item, false);
            pManager.AddTextParameter("Opening Height", "H", "Opening height (in units)", GH_ParamAccess.item, "210");
            pManager.AddTextParameter("Opening Thickness", "T", "Wall thickness at opening (in units)", GH_ParamAccess.item, "20");
            pManager.AddTextParameter("Arch(Y/N)", "A", "Defines the type of arch for the opening:\n 1 - Elliptical arch\n 2 - Circular arc arch\n Any other value - No arch.", GH_ParamAccess.item, "0");
            pManager.AddTextParameter("Arch Height", "AH", "Height of arch (when enabled)", GH_ParamAccess.item, "30");
            // Holds index 5 so that the frame inputs stay at 6 to 12. Its value is read and then
            // discarded.
            pManager.AddIntegerParameter("", "", "", GH_ParamAccess.item, 0); // Removed - keep for consistency

            // Flags such as this one are text ("true"/"false") rather than Boolean inputs, so any
            // other string is passed through as given and the receiving class must interpret it.
            pManager.AddTextParameter("Has Fame", "F", "Enable frame (true/false)", GH_ParamAccess.item, "false");
            pManager.AddTextParameter("Frame Width", "FW", "Frame profile width", GH_ParamAccess.item, "10");
            pManager.AddTextParameter("Frame Thickness", "FT", "Frame profile thickness", GH_ParamAccess.item, "4");
            pManager.AddTextParameter("Frame Rabbet Width", "RW", "Groove width for door panel", GH_ParamAccess.item, "3.5");
            pManager.AddTextParameter("Frame Doorstop", "DS", "Depth of doorstop ledge", GH_ParamAccess.item, "1.2");
            pManager.AddTextParameter("Frame Joint Type", "JT", "Frame joint types:\n 1 - 45° cuts\n 2 - Butt joints\n Any other value - merged (boolean union)", GH_ParamAccess.item, "2");
            pManager.AddTextParameter("Frame Threshold", "TH", "Add threshold (true/false)", GH_ParamAccess.item, "false");
            // Holds index 13 so that the casing inputs start at 14.
            pManager.AddIntegerParameter("", "", "", GH_ParamAccess.item, 0); // Removed - keep for consistency

            pManager.AddTextParameter("Has Casing", "C", "Enable casing (true/false)", GH_ParamAccess.item, "false");
            pManager.AddTextParameter("Casing Index", "CI", "Casing profile style index. Picks from collection", GH_ParamAccess.item, "0");
            pManager.AddTextParameter("Casing Custom L", "CL", "Custom length override", GH_ParamAccess.item, "0");
            pManager.AddTextParameter("Casing Custom W", "CW", "Custom width override", GH_ParamAccess.item, "0");
            pManager.AddTextParameter("Casing Offset", "CO", "Offset from frame edge", GH_ParamAccess.item, "2.2");
            pManager.AddTextParameter("Casing Threshold", "CT", "Add casing threshold (true/false)", GH_ParamAccess.item, "false");
            pManager.AddTextParameter("Casing Straight Joints", "SJ", "If true casing joints will become straights. Works when casing profile is rectangular", GH_ParamAccess.item, "false");
            pManager.AddBooleanParameter("Casing Auto", "CA", "Auto-calculate casing thickness (based on wall thickness)", GH_ParamAccess.item, true);
            // Holds index 22 so that Sill Height stays at 23.
            pManager.AddIntegerParameter("", "", "", GH_ParamAccess.item, 0); // Removed - keep for consistency

            pManager.AddTextParameter("Sill Height", "SH", "The height of the door opening sill (distance from the floor).", GH_ParamAccess.item, "0");

            // Range and Preview Indices are typed inputs (number and Boolean), unlike the text
            // inputs above them.
            pManager.AddNumberParameter("Range", "R", "The interval at which the wall thickness is checked along reference curves.", GH_ParamAccess.item, 50.0);
            pManager.AddBooleanParameter("Preview Indices", "P", "Displays the indices of reference curves in the Rhino viewport.", GH_ParamAccess.item, false);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            // A single item output, read by whatever consumes the wrapped goo type.
            pManager.AddGenericParameter("Door Cutout Properties", "DCP", "Wrapped Door Cutout object", GH_ParamAccess.item);
        }

        /// <summary>
        /// Every input is required: if any GetData call fails, the method returns before SetData
        /// and the output stays empty. When it succeeds, the values read replace all the local
        /// initial values, so the registered defaults apply rather than these; for example,
        /// hasFrame starts as "true" here but defaults to "false" in registration.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Initialize all variables
            bool createOpening = false;
            string openingHeight = "210";
            string openingThickness = "20";
            string archYN = "0";
            string archHeight = "30";
            int removedParam = 0;

            string hasFrame = "true";
            string frameWidth = "10";
            string frameThickness = "4";
            string rabbetWidth = "3.5";
            string doorstopSize = "1.2";
            string jointType = "1";
            string threshold = "false";
            int removedParam2 = 0;

            string hasCasing = "true";
            string casingIndex = "0";
            string customL = "0";
            string customW = "0";
            string offset = "2.2";
            string casingThreshold = "false";
            string casingStraightJoints = "false";
            bool casingAuto = true;
            int removedParam3 = 0;

            string sillHeight = "0";
            double range = 50;
            bool previewIndices = false;

            // Retrieve input parameters
            // Opening parameters
            if (!DA.GetData(0, ref createOpening)) return;
            if (!DA.GetData(1, ref openingHeight)) return;
            if (!DA.GetData(2, ref openingThickness)) return;
            if (!DA.GetData(3, ref archYN)) return;
            if (!DA.GetData(4, ref archHeight)) return;
            // The value is read only so that every slot is consumed, and it is not passed on.
            if (!DA.GetData(5, ref removedParam)) return; // Removed - keep for consistency

            // Frame parameters
            if (!DA.GetData(6, ref hasFrame)) return;
            if (!DA.GetData(7, ref frameWidth)) return;
            if (!DA.GetData(8, ref frameThickness)) return;
            if (!DA.GetData(9, ref rabbetWidth)) return;
            if (!DA.GetData(10, ref doorstopSize)) return;
            if (!DA.GetData(11, ref jointType)) return;
            if (!DA.GetData(12, ref threshold)) return;
            if (!DA.GetData(13, ref removedParam2)) return; // Removed - keep for consistency

            // Casing parameters
            if (!DA.GetData(14, ref hasCasing)) return;
            if (!DA.GetData(15, ref casingIndex)) return;
            if (!DA.GetData(16, ref customL)) return;
            if (!DA.GetData(17, ref customW)) return;
            if (!DA.GetData(18, ref offset)) return;
            if (!DA.GetData(19, ref casingThreshold)) return;
            if (!DA.GetData(20, ref casingStraightJoints)) return;
            if (!DA.GetData(21, ref casingAuto)) return;
            if (!DA.GetData(22, ref removedParam3)) return; // Removed - keep for consistency

            if (!DA.GetData(23, ref sillHeight)) return;

            if (!DA.GetData(24, ref range)) return;
            if (!DA.GetData(25, ref previewIndices)) return;


            // The settings are passed in the same group order as the inputs, with the three
            // placeholder values left out. Parsing of the text values happens in the receiving
            // class, not here.
            var openingObject = new BK_Prop_Classes.OpeningFramingCasing_Cls(
                createOpening,
                openingHeight, openingThickness, archYN, archHeight,
                hasFrame, frameWidth, frameThickness, rabbetWidth, doorstopSize, jointType, threshold,
                hasCasing, casingIndex, customL, customW, offset, casingThreshold, casingStraightJoints, casingAuto, 
                sillHeight, 
                range, previewIndices);
            // Wrap and set the output
            DA.SetData(0, new WrapperGHGoo.Goo_OpeningFramingCasing(openingObject));
        }
        /// <summary>
        /// Each call decodes the embedded resource bytes into a new Bitmap.
        /// </summary>
        protected override Bitmap Icon
        {
            get
            {
                using (var ms = new System.IO.MemoryStream(Properties.Resources.Property1_OFC))
                    return new Bitmap(ms);
            }
        }
        /// <summary>
        /// Places the component in the second group of its subcategory panel.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.secondary;
        /// <summary>
        /// Grasshopper uses this GUID to match saved definitions to the component, so changing it
        /// stops existing files from finding it.
        /// </summary>
        public override Guid ComponentGuid => new Guid("8A45044E-2408-4A90-B61E-8C2176E4AE88");
    }
}
