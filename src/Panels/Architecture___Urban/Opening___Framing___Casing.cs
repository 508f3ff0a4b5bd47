/*
 * Turns a wall solid and a list of reference curves into a cut wall, frame and casing solids, plus
 * the line, thickness and height for a door or window leaf, as a Grasshopper component.
 * SolveInstance reads every setting and hands the settings to an OpeningFramingCasing_Cls
 * instance. It then either runs that instance on the curves or, when no curve list arrives,
 * outputs the configured instance itself as an object. A run returns midpoints, which are kept in
 * fields along with two flags, and DrawViewportWires reads those fields later to label each
 * position with its index in the viewport.
 */
using Grasshopper.Kernel;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using PrivoTo.Specials_Globals;
using PrivoTo.WrapperGHGoo;
using PrivoTo.BK_Prop_Classes;
using PrivoTo.BK_DrawPreview_Classes;


// <Custom using> 

// </Custom using>

namespace PrivoTo.Panels.Architecture___Urban
{
    /// <summary>
    /// Grasshopper calls RegisterInputParams and RegisterOutputParams once and SolveInstance on
    /// each solve. DrawViewportWires runs on redraw and only reads what the last completed solve
    /// left in the fields below.
    /// </summary>
    public class Opening___Framing___Casing : GH_Component
    {
        // <Custom additional code> 
        private bool HasInput;
        /// <summary>
        /// Copy of the Preview Indices input from the last solve that reached the end of
        /// SolveInstance. A solve that returns early leaves the earlier value in place.
        /// </summary>
        private bool PreviewIndices;
        /// <summary>
        /// Midpoints returned by the last run with curves; the number drawn next to each one is its
        /// position in this list. A later solve without curves does not clear it, so HasInput has
        /// to be checked before it is used.
        /// </summary>
        private List<Point3d> PreviewMidPoints;
        // </Custom additional code> 

        public Opening___Framing___Casing()
          : base("Opening & Framing & Casing", "OFC",
              "Creates the openings, frames and casings for doors, windows",
              MyCategory.Category, "01. Arcitecture & Urban")
        {
        }

        /// <summary>
        /// Runs when the component is placed in a document. The base call comes first, and only
        /// when the shared monitoring flag is on does it read a token and log this component's Name
        /// with it.
        /// </summary>
        public override void AddedToDocument(GH_Document document)
        {
            base.AddedToDocument(document);
            if (SharedStates.Monitoring)
            {
                string token = TokenGetterFromDirectory_Cls.GetTokenData();
                UsageLogger.LogComponentUsage(Name, token);
            }
        }

        /// <summary>
        /// Registers 29 inputs, indices 0 to 28. SolveInstance reads them by position, so inserting
        /// or reordering an entry shifts every later GetData index and the order of the constructor
        /// arguments; the unnamed integer entries occupy positions too.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddCurveParameter("Reference Curve", "C", "A list of curves used as reference positions for openings.", GH_ParamAccess.list);
            pManager.AddBrepParameter("Wall", "W", "The 3D solid (Brep) representing the wall for door, window openings.", GH_ParamAccess.item);
            pManager.AddIntegerParameter("", "", "", GH_ParamAccess.item, 0);
            pManager.AddBooleanParameter("Create Opening", "O", "Enable to cut openings in the wall", GH_ParamAccess.item, false);
            // The numeric and true/false settings from here on are text inputs. This component
            // passes the strings on as typed; it never converts them to numbers itself.
            pManager.AddTextParameter("Opening Height", "H", "Opening height (in units)", GH_ParamAccess.item, "210");
            pManager.AddTextParameter("Opening Thickness", "T", "Wall thickness at opening (in units)", GH_ParamAccess.item, "20");
            pManager.AddTextParameter("Arch(Y/N)", "A", "Defines the type of arch for the opening:\n" +
                "1 - Elliptical arch\n" +
                "2 - Circular arc arch\n" +
                "Any other value - No arch.", GH_ParamAccess.item, "0");
            pManager.AddTextParameter("Arch Height", "AH", "Height of arch (when enabled)", GH_ParamAccess.item, "30");
            pManager.AddIntegerParameter("", "", "", GH_ParamAccess.item, 0);
            pManager.AddTextParameter("Has Fame", "F", "Enable frame (true/false)", GH_ParamAccess.item, "false");
            pManager.AddTextParameter("Frame Width", "FW", "Frame profile width", GH_ParamAccess.item, "10");
            pManager.AddTextParameter("Frame Thickness", "FT", "Frame profile thickness", GH_ParamAccess.item, "4");
            pManager.AddTextParameter("Frame Rabbet", "RW", "Groove width for door panel (Door thickness)", GH_ParamAccess.item, "3.5");
            pManager.AddTextParameter("Frame Doorstop", "DS", "Depth of doorstop ledge", GH_ParamAccess.item, "1.2");
            pManager.AddTextParameter("Frame Joint Type", "JT", "Frame joint types:\n" +
                " 1 - 45° joints\n" +
                " 2 - Butt joints\n" +
                "Any other value - merged (boolean union)", GH_ParamAccess.item, "2");
            pManager.AddTextParameter("Frame Threshold", "TH", "Add threshold (true/false)", GH_ParamAccess.item, "false");
            pManager.AddIntegerParameter("", "", "", GH_ParamAccess.item, 0);
            pManager.AddTextParameter("Has Casing", "C", "Enable casing (true/false)", GH_ParamAccess.item, "false");
            pManager.AddTextParameter("Casing Index", "CI", "Casing profile style index. Picks from collection", GH_ParamAccess.item, "0");
            pManager.AddTextParameter("Casing Custom L", "CL", "Custom length override", GH_ParamAccess.item, "0");
            pManager.AddTextParameter("Casing Custom W", "CW", "Custom width override", GH_ParamAccess.item, "0");
            pManager.AddTextParameter("Casing Offset", "CO", "Offset from frame edge", GH_ParamAccess.item, "2.2");
            pManager.AddTextParameter("Casing Threshold", "CT", "Add casing threshold (true/false)", GH_ParamAccess.item, "false");
            pManager.AddTextParameter("Casing Straight Joints", "SJ", "If true casing joints will become straights. " +
                "Works when casing profile is rectangular", GH_ParamAccess.item, "false");
            pManager.AddBooleanParameter("Casing Auto", "CA", "Auto-calculate casing thickness (based on wall thickness)", GH_ParamAccess.item, true);
            pManager.AddIntegerParameter("", "", "", GH_ParamAccess.item, 0);
            pManager.AddTextParameter("Sill Height", "SH", "The height of the door opening sill (distance from the floor).", GH_ParamAccess.item, "0");
            // Range is the only Number input. Together with the booleans at indices 3, 24 and 28,
            // it is one of the few settings that arrive typed rather than as text.
            pManager.AddNumberParameter("Range", "R", "The interval at which the wall thickness is checked along reference curves.", GH_ParamAccess.item, 50);
            pManager.AddBooleanParameter("Preview Indices", "P", "Displays the indices of reference curves in the Rhino viewport.", GH_ParamAccess.item, false);

            // Only the curves and the wall are optional, so leaving them unwired raises no
            // missing-input warning. Every other input carries a registered default, so GetData
            // still yields a value when it is unwired.
            pManager[0].Optional = true;
            pManager[1].Optional = true;




        }

        /// <summary>
        /// Registers 29 outputs, but only indices 3, 9, 17, 22, 23, 24 and 27 receive data.
        /// SolveInstance writes to those positions, so the unnamed integer entries must stay in
        /// place to keep the indices valid.
        /// </summary>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddIntegerParameter("", "", "", GH_ParamAccess.item);
            pManager.AddIntegerParameter("", "", "", GH_ParamAccess.item);
            pManager.AddIntegerParameter("", "", "", GH_ParamAccess.item);
            pManager.AddBrepParameter("Processed Wall", "W", "The input wall geometry after processing.", GH_ParamAccess.item);
            pManager.AddIntegerParameter("", "", "", GH_ParamAccess.item);
            pManager.AddIntegerParameter("", "", "", GH_ParamAccess.item);
            pManager.AddIntegerParameter("", "", "", GH_ParamAccess.item);
            pManager.AddIntegerParameter("", "", "", GH_ParamAccess.item);
            pManager.AddIntegerParameter("", "", "", GH_ParamAccess.item);
            // Frame and Casing use tree access, so the solids can be grouped into branches in
            // whatever way the computing class arranges them.
            pManager.AddBrepParameter("Frame", "F", "The 3D frame structure that will house the door", GH_ParamAccess.tree);
            pManager.AddIntegerParameter("", "", "", GH_ParamAccess.item);
            pManager.AddIntegerParameter("", "", "", GH_ParamAccess.item);
            pManager.AddIntegerParameter("", "", "", GH_ParamAccess.item);
            pManager.AddIntegerParameter("", "", "", GH_ParamAccess.item);
            pManager.AddIntegerParameter("", "", "", GH_ParamAccess.item);
            pManager.AddIntegerParameter("", "", "", GH_ParamAccess.item);
            pManager.AddIntegerParameter("", "", "", GH_ParamAccess.item);
            pManager.AddBrepParameter("Casing", "C", "The trim/molding that surrounds the door frame", GH_ParamAccess.tree);
            pManager.AddIntegerParameter("", "", "", GH_ParamAccess.item);
            pManager.AddIntegerParameter("", "", "", GH_ParamAccess.item);
            pManager.AddIntegerParameter("", "", "", GH_ParamAccess.item);
            pManager.AddIntegerParameter("", "", "", GH_ParamAccess.item);
            pManager.AddCurveParameter("Door/Window Line", "L", "The baseline for door swing (usually the floor projection of the door opening). Adjusted by frame's characteristics", GH_ParamAccess.list);
            pManager.AddNumberParameter("Door/Window Thickness", "T", "The thockness of the door (in project units). Adjusted by frame's characteristics\"", GH_ParamAccess.list);
            pManager.AddNumberParameter("Door/Window Height", "H", "The height of the door (in project units). This determines the vertical dimension of the door. Adjusted by frame's characteristics\"", GH_ParamAccess.list);
            pManager.AddIntegerParameter("", "", "", GH_ParamAccess.item);
            pManager.AddIntegerParameter("", "", "", GH_ParamAccess.item);
            pManager.AddGenericParameter("As Object OFC", "Obj", "Component as object", GH_ParamAccess.item);
            pManager.AddIntegerParameter("", "", "", GH_ParamAccess.item);
        }

        /// <summary>
        /// Each solve checks the license and reads inputs 1 to 28, then builds the configured
        /// object. Only after that does it read the curves at index 0 and decide between running
        /// the object and outputting it.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {                
            // With an invalid license the solve stops before reading any input. All outputs stay
            // empty, and the preview fields keep whatever an earlier solve left.
            if (!PluginInitializer.Initializer.IsLicenseValid)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, SharedStates.ValidationMessage);
                return;
            }



            // Locals are named by input index plus one, so IN1 is index 0. Each GetData that
            // succeeds overwrites the starting value, and any failed read at indices 2 to 28
            // returns before the values are used, so these initial strings never reach the
            // constructor. For example, IN15 starts as "1", but an unwired Joint Type delivers its
            // registered "2".
            var program003IN1 = new List<Curve>();
            Brep program003IN2 = null;
            int program003IN3 = 0;
            bool program003IN4 = false;
            string program003IN5 = "210";
            string program003IN6 = "20";
            string program003IN7 = "0";
            string program003IN8 = "30";
            int program003IN9 = 0;
            string program003IN10 = "true";
            string program003IN11 = "10";
            string program003IN12 = "4";
            string program003IN13 = "3.5";
            string program003IN14 = "1.2";
            string program003IN15 = "1";
            string program003IN16 = "false";
            int program003IN17 = 0;
            string program003IN18 = "true";
            string program003IN19 = "0";
            string program003IN20 = "0";
            string program003IN21 = "0";
            string program003IN22 = "2.2";
            string program003IN23 = "false";
            string program003IN24 = "false";
            bool program003IN25 = true;
            int program003IN26 = 0;
            string program003IN27 = "0";
            double program003IN28 = 50;
            bool program003IN29 = false;

            
            // The wall read is not checked. If no wall is wired, IN2 stays null and is still
            // passed to OpeningFramingCasing.
            DA.GetData(1, ref program003IN2);
            // From here on each read is required. If one of these inputs is wired but supplies no
            // data, GetData returns false and the solve ends with no outputs set and the preview
            // fields unchanged.
            if (!DA.GetData(2, ref program003IN3)) return;
            if (!DA.GetData(3, ref program003IN4)) return;
            if (!DA.GetData(4, ref program003IN5)) return;
            if (!DA.GetData(5, ref program003IN6)) return;
            if (!DA.GetData(6, ref program003IN7)) return;
            if (!DA.GetData(7, ref program003IN8)) return;
            if (!DA.GetData(8, ref program003IN9)) return;
            if (!DA.GetData(9, ref program003IN10)) return;
            if (!DA.GetData(10, ref program003IN11)) return;
            if (!DA.GetData(11, ref program003IN12)) return;
            if (!DA.GetData(12, ref program003IN13)) return;
            if (!DA.GetData(13, ref program003IN14)) return;
            if (!DA.GetData(14, ref program003IN15)) return;
            if (!DA.GetData(15, ref program003IN16)) return;
            if (!DA.GetData(16, ref program003IN17)) return;
            if (!DA.GetData(17, ref program003IN18)) return;
            if (!DA.GetData(18, ref program003IN19)) return;
            if (!DA.GetData(19, ref program003IN20)) return;
            if (!DA.GetData(20, ref program003IN21)) return;
            if (!DA.GetData(21, ref program003IN22)) return;
            if (!DA.GetData(22, ref program003IN23)) return;
            if (!DA.GetData(23, ref program003IN24)) return;
            if (!DA.GetData(24, ref program003IN25)) return;
            if (!DA.GetData(25, ref program003IN26)) return;
            if (!DA.GetData(26, ref program003IN27)) return;
            if (!DA.GetData(27, ref program003IN28)) return;
            if (!DA.GetData(28, ref program003IN29)) return;



            // <Custom code>           
            OpeningFramingCasing_Cls program003 = new OpeningFramingCasing_Cls(program003IN4, program003IN5, program003IN6, program003IN7, program003IN8, program003IN10, program003IN11, program003IN12, program003IN13, program003IN14, program003IN15, program003IN16, program003IN18, program003IN19, program003IN20, program003IN21, program003IN22, program003IN23, program003IN24, program003IN25, program003IN27, program003IN28, program003IN29);

            // The constructor has already received 23 settings in input order; the curve list is
            // read only now. GetDataList returns false when index 0 has no data, and that selects
            // the object-output branch instead of a run.
            bool isList = DA.GetDataList(0, program003IN1);
            if (isList)
            {
                // Runs the configured object on the curves and the wall and routes the returned
                // tuple by position. Item1 is the processed wall, Item3 the preview midpoints,
                // Item4 and Item5 the frame and casing trees, and Item7 to Item9 the leaf lines,
                // thicknesses and heights.
                var program003OUTTRE = program003.OpeningFramingCasing(program003IN1, program003IN2);
                DA.SetData(3, program003OUTTRE.Item1); //wallBrep
                DA.SetDataTree(9, program003OUTTRE.Item4); //frameBreps
                DA.SetDataTree(17, program003OUTTRE.Item5); //casingBreps
                DA.SetDataList(22, program003OUTTRE.Item7); //opCurves
                DA.SetDataList(23, program003OUTTRE.Item8); //opThicknesses
                DA.SetDataList(24, program003OUTTRE.Item9); //opHeights
                // This is the only place where the midpoints are assigned.
                PreviewMidPoints = program003OUTTRE.Item3;
            }
            else
            {
                // Without curves nothing is computed. The configured instance is wrapped as
                // Grasshopper data and sent to output 27, and every other output stays empty.
                DA.SetData(27, new Goo_OpeningFramingCasing(program003));
            }
            // </Custom code> 

            PreviewIndices = program003IN29;
            // Set after both branches so the preview follows this solve. False here hides the
            // labels even though PreviewMidPoints still holds the previous run's points.
            HasInput = isList;
        }
        // <Custom additional code> 
        public override void DrawViewportWires(IGH_PreviewArgs args)
        {
            base.DrawViewportWires(args); //not necessary, but keep for future safety
            // Labels are drawn only when Preview Indices was true and the last solve ran on
            // curves. With three midpoints, the dots read 0, 1 and 2 in list order.
            if (PreviewIndices && HasInput)
            {
                for (int i = 0; i < PreviewMidPoints.Count; i++)
                    AnnotationDrawDot_Cls.DisplayTextDot(args, PreviewMidPoints[i], i.ToString());
            }
        }



        // </Custom additional code> 

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                // The bitmap is rebuilt from the embedded resource bytes every time the getter is
                // called.
                using (MemoryStream ms = new MemoryStream(PrivoTo.Properties.Resources.DoorFrame001))
                {
                    return new Bitmap(ms);
                }
            }
        }

        /// <summary>
        /// Tertiary places the component in the third group of its subcategory panel.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.tertiary;
        /// <summary>
        /// Grasshopper stores this GUID in saved definitions to find the component again, so it has
        /// to stay constant.
        /// </summary>
        public override Guid ComponentGuid => new Guid("9E65ADD5-0C49-41DD-97A8-4DEE453F2402");

    }
}
