/*
 * Builds a railing along one path curve as a Grasshopper component. SolveInstance reads 34 inputs
 * by position and passes 26 of them to the static Railing_001_Cls.ConstructRailing001_. It then
 * sends the seven Brep results, which come back through out arguments, to the seven outputs. No
 * state is kept between solves. None of the reads is checked, so a wired input that supplies no
 * data leaves its local at the zero or null it was initialised to, and the build still runs.
 */
using Grasshopper.Kernel;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using PrivoTo.Specials_Globals;
using PrivoTo.BK_Prop_Classes;

// <Custom using> 

// </Custom using>

namespace PrivoTo.Panels.Architecture___Urban
{
    /// <summary>
    /// Holds no fields; every value lives in SolveInstance locals for the length of one solve.
    /// </summary>
    public class Railing_001 : GH_Component
    {

        public Railing_001()
          : base("Railing 001", "RL 001",
              "Construct a rail along the path curve with options",
              MyCategory.Category, "01. Arcitecture & Urban")
        {
        }

        /// <summary>
        /// When the shared monitoring flag is on, placing the component logs its Name together with
        /// a token read at that moment. The base call runs first.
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
        /// Registers 34 inputs, indices 0 to 33, and SolveInstance reads each one by the same
        /// number, so moving an entry shifts every later read. The heights and offsets at 2 to 6,
        /// panel segments, panel type, bar count and the unnamed entries are integer inputs; the
        /// remaining sizes are numbers.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddCurveParameter("PathCurve", "Crv", "Set path curve for railing", GH_ParamAccess.item);
            pManager.AddIntegerParameter("", "", "", GH_ParamAccess.item, 0);
            pManager.AddIntegerParameter("Rail Height", "RH", "Adjust rail height", GH_ParamAccess.item, 75);
            pManager.AddIntegerParameter("Handrail Height", "HH", "Adjust handrail height", GH_ParamAccess.item, 8);
            pManager.AddIntegerParameter("Handrail Offset", "OH", "Offset handrailing length", GH_ParamAccess.item, 5);
            pManager.AddIntegerParameter("Offset Length", "O", "Offset railing length", GH_ParamAccess.item, 15);
            pManager.AddIntegerParameter("Silling", "S", "Adjust silling", GH_ParamAccess.item, 8);
            pManager.AddNumberParameter("Bevel", "B", "Set bevel for balusters, bases, connections and supports", GH_ParamAccess.item, 0.025);
            pManager.AddIntegerParameter("", "", "", GH_ParamAccess.item, 0);
            pManager.AddIntegerParameter("Panel Segments", "N", "Number of panel segments", GH_ParamAccess.item, 5);
            pManager.AddNumberParameter("Panel Width", "PW", "Set panel width", GH_ParamAccess.item, 0.6);
            pManager.AddNumberParameter("Panel V-Offset", "PvO", "Set panel vertical offset", GH_ParamAccess.item, 3.5);
            pManager.AddNumberParameter("Panel H-Offset", "PhO", "Set panel horizontal offset", GH_ParamAccess.item, 3.0);
            pManager.AddIntegerParameter("", "", "", GH_ParamAccess.item, 0);
            pManager.AddIntegerParameter("Panel Type", "T", "Choose panel type, if 1 metal paneling", GH_ParamAccess.item, 0);
            pManager.AddIntegerParameter("Bars", "B", "Metal bars number in one section", GH_ParamAccess.item, 10);
            pManager.AddIntegerParameter("", "", "", GH_ParamAccess.item, 0);
            pManager.AddNumberParameter("Baluster Length", "PL", "Adjust profile length", GH_ParamAccess.item, 1.3);
            pManager.AddNumberParameter("Baluster Width", "PW", "Adjust profile width", GH_ParamAccess.item, 3.5);
            pManager.AddNumberParameter("Baluster Gap", "BW", "Adjust baluster width", GH_ParamAccess.item, 5.0);
            pManager.AddIntegerParameter("", "", "", GH_ParamAccess.item, 0);
            pManager.AddNumberParameter("Base Length", "BL", "Adjust base length", GH_ParamAccess.item, 10.0);
            pManager.AddNumberParameter("Base Width", "BW", "Adjust base width", GH_ParamAccess.item, 4.2);
            pManager.AddNumberParameter("Base Height", "BH", "Adjust base height", GH_ParamAccess.item, 1.0);
            pManager.AddIntegerParameter("", "", "", GH_ParamAccess.item, 0);
            pManager.AddNumberParameter("Connections Length", "CL", "Adjust connections length", GH_ParamAccess.item, 1.8);
            pManager.AddNumberParameter("Connections Width", "CW", "Adjust connections width", GH_ParamAccess.item, 3.3);
            pManager.AddIntegerParameter("", "", "", GH_ParamAccess.item, 0);
            pManager.AddNumberParameter("Support Length", "SL", "Adjust Support length", GH_ParamAccess.item, 4.5);
            pManager.AddNumberParameter("Support Width", "SW", "Adjust Support width", GH_ParamAccess.item, 1.2);
            pManager.AddNumberParameter("Support Offset", "SO", "Set supports offset", GH_ParamAccess.item, 1.1);
            pManager.AddIntegerParameter("", "", "", GH_ParamAccess.item, 0);
            pManager.AddCurveParameter("RailTop Profile", "RT", "Provide a profile curve for rail top", GH_ParamAccess.item);
            pManager.AddPointParameter("Anchor Point", "AP", "Provide an anchor point for toprail profilecurve", GH_ParamAccess.item);


            // The top rail profile and its anchor point are the only optional inputs. If they are
            // left unwired, the profile reaches the build as null and the anchor as the origin.
            pManager[32].Optional = true;
            pManager[33].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddBrepParameter("Base", "B", "Base of the railing", GH_ParamAccess.list);
            pManager.AddBrepParameter("Baluster", "B", "Balusters of railing", GH_ParamAccess.list);
            pManager.AddBrepParameter("Connections", "C", "Railing connections", GH_ParamAccess.list);
            pManager.AddBrepParameter("Top Rail", "R", "Top Rail", GH_ParamAccess.item);
            pManager.AddBrepParameter("Middle Rails", "M", "Horizontal rails", GH_ParamAccess.list);
            pManager.AddBrepParameter("Supports", "SP", "Supports for testing", GH_ParamAccess.list);
            pManager.AddBrepParameter("Panel", "P", "Rail paneling", GH_ParamAccess.list);
        }

        /// <summary>
        /// Solves in order: license check, reading every input into locals, one call to
        /// ConstructRailing001_, then writing its seven results.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // An invalid license ends the solve before any input is read or any output is set.
            if (!PluginInitializer.Initializer.IsLicenseValid)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, SharedStates.ValidationMessage);
                return;
            }

            //Create list of outputs
            List<Brep> outputs002 = new List<Brep>();
            // ConstructRailing001_ fills these through out arguments, which C# requires the method
            // to assign. The lists created here are therefore replaced by whatever the call
            // produces.
            List<Brep> outputs003 = new List<Brep>();
            List<Brep> outputs005 = new List<Brep>();
            // The top rail is the only single Brep result and goes to item output 3; every other
            // result is a list.
            Brep outputs004 = null;
            List<Brep> outputs006 = new List<Brep>();
            List<Brep> outputs007 = new List<Brep>();
            List<Brep> outputs0015 = new List<Brep>();


            // Locals are named by input index plus one. Their types follow the parameter kinds:
            // var with 0 gives int for the integer inputs and var with 0.0 gives double for the
            // number inputs, and GetData converts incoming values to those types.
            Curve program0013IN1 = default;
            int program0013IN2 = 0;

            // These starting values are what the build receives when a read fails, because no
            // GetData result is checked. For example, a Rail Height wire that carries nothing
            // passes 0 here instead of the registered 75.
            var program0013IN3 = 0; //rail height
            var program0013IN4 = 0; //handrail height
            var program0013IN5 = 0; //handrail offset
            var program0013IN6 = 0; //offset railing
            var program0013IN7 = 0; //silling

            var program0013IN8= 0.0; //offset baluster, base, connections, support etc
            int program0013IN9 = 0;
            var program0013IN10 = 0;//panel segments
            var program0013IN11 = 0.0; //paneling width
            var program0013IN12 = 0.0; //paneling vertical offset
            var program0013IN13 = 0.0; //paneling horizontal offset
            int program0013IN14 = 0;
            int program0013IN15 = 0; //panel type
            int program0013IN16 = 0; //bars
            int program0013IN17 = 0;
            var program0013IN18 = 0.0; //baluster length
            var program0013IN19 = 0.0; //baluster width
            var program0013IN20 = 0.0; //baluster gap
            int program0013IN21 = 0;
            var program0013IN22 = 0.0; //base length
            var program0013IN23 = 0.0; //base width
            var program0013IN24 = 0.0; //base height
            int program0013IN25 = 0;
            var program0013IN26 = 0.0; //chonections length
            var program0013IN27 = 0.0; //connections width
            int program0013IN28 = 0;
            var program0013IN29 = 0.0; //support length
            var program0013IN30 = 0.0; //support width
            var program0013IN31 = 0.0; //support offset
            int program0013IN32 = 0;

          

            // Stays null when the optional profile input is not wired.
            Curve program0013IN33 = null; //profile curve

            // default(Point3d) is the origin, and that is what ConstructRailing001_ receives when
            // no anchor is wired.
            Point3d program0013IN34 = default; //profile point anchor

            // The path curve is not checked either. With no curve it stays at its default of null,
            // and the call below still runs with it.
            DA.GetData(0, ref program0013IN1);
            DA.GetData(1, ref program0013IN2);

            DA.GetData(2, ref program0013IN3);
            DA.GetData(3, ref program0013IN4);
            DA.GetData(4, ref program0013IN5);
            DA.GetData(5, ref program0013IN6);
            DA.GetData(6, ref program0013IN7);
            DA.GetData(7, ref program0013IN8);
            DA.GetData(8, ref program0013IN9);

            DA.GetData(9, ref program0013IN10);
            DA.GetData(10, ref program0013IN11);
            DA.GetData(11, ref program0013IN12);
            DA.GetData(12, ref program0013IN13);
            DA.GetData(13, ref program0013IN14);
            DA.GetData(14, ref program0013IN15);
            DA.GetData(15, ref program0013IN16);
            DA.GetData(16, ref program0013IN17);

            DA.GetData(17, ref program0013IN18);
            DA.GetData(18, ref program0013IN19);
            DA.GetData(19, ref program0013IN20);
            DA.GetData(20, ref program0013IN21);
            DA.GetData(21, ref program0013IN22);
            DA.GetData(22, ref program0013IN23);
            DA.GetData(23, ref program0013IN24);
            DA.GetData(24, ref program0013IN25);
            DA.GetData(25, ref program0013IN26);
            DA.GetData(26, ref program0013IN27);
            DA.GetData(27, ref program0013IN28);
            DA.GetData(28, ref program0013IN29);
            DA.GetData(29, ref program0013IN30);
            DA.GetData(30, ref program0013IN31);
            DA.GetData(31, ref program0013IN32);

            DA.GetData(32, ref program0013IN33);
            DA.GetData(33, ref program0013IN34);

            // <Custom code>  

            Railing_001_Cls.ConstructRailing001_(
                program0013IN1,  // path
                program0013IN3,  // railHeight
                program0013IN4,  // handrailHeight
                program0013IN5,  // handrailOffset
                program0013IN6,  // railingOffsetLength
                program0013IN7,  // railingSilling
                program0013IN8,  // oBevel
                program0013IN10, // panelSegments
                program0013IN11, // panelWidth
                program0013IN12, // panelVOffset
                program0013IN13, // panelHOffset
                program0013IN15, // panelType
                program0013IN16, // bars
                program0013IN18, // balusterProfileLength
                program0013IN19, // balusterProfileWidth
                program0013IN20, // balusterWidth
                program0013IN22, // baseProfileLength
                program0013IN23, // baseProfileWidth
                program0013IN24, // baseProfileHeight
                program0013IN26, // connectionsProfileLength
                program0013IN27, // connectionsProfileWidth
                program0013IN29, // supportLength
                program0013IN30, // supportWidth
                program0013IN31, // supportOffset
                program0013IN33, // profileCurve
                program0013IN34, // anchorPoint
                out outputs002,
                out outputs003,
                out outputs005,
                out outputs004,
                out outputs006,
                out outputs007,
                out outputs0015
            );
            // </Custom code>

            DA.SetDataList(0, outputs002);
            // The out arguments were listed in the same order as the outputs are written. As a
            // result outputs005 lands on Connections at index 2 and outputs004 on Top Rail at
            // index 3, whatever their names suggest.
            DA.SetDataList(1, outputs003);
            DA.SetDataList(2, outputs005);
            DA.SetData(3, outputs004);
            DA.SetDataList(4, outputs006);
            DA.SetDataList(5, outputs007);
            DA.SetDataList(6, outputs0015);
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                // The icon is decoded again from the embedded resource bytes on every call to the
                // getter.
                using (MemoryStream ms = new MemoryStream(PrivoTo.Properties.Resources.Railing001))
                {
                    return new Bitmap(ms);
                }
            }
        }

        /// <summary>
        /// Quarternary places the component in the fourth group of its subcategory panel.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.quarternary;
        /// <summary>
        /// Saved definitions refer to the component by this GUID, so it has to stay constant for
        /// them to reload.
        /// </summary>
        public override Guid ComponentGuid => new Guid("E0550B8A-4273-4166-91A6-3C57872F3C33");

    }
}
