/*
 * A Grasshopper component that orients a profile curve onto a rail and sweeps it into a Brep, with
 * options to swap or flip the axes of the placement plane and to cap the result. SolveInstance
 * reads nine inputs by index and passes the rail, profile, origin point, swap flag, flip option
 * and cap flag to SweepAlongCurve_Cls.SweepingAlong_. It then splits the returned pair into the
 * oriented profile and the Brep. Placing the component logs usage when monitoring is active.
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
    public class Sweep_Along_Curve : GH_Component
    {

        public Sweep_Along_Curve()
          : base("Sweep Along Curve", "SC",
              "Sweep a profile curve along closed or oponed curve.",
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
            // Unnamed integer inputs sit at indices 1, 4 and 7 between the named ones, so the
            // GetData indices in SolveInstance must keep these positions.
            pManager.AddCurveParameter("Rail Curve", "R-Crv", "Input a rail curve (closed or open)", GH_ParamAccess.item);
            pManager.AddIntegerParameter("",  "", "", GH_ParamAccess.item, 0);
            pManager.AddCurveParameter("Profile Curve", "P-Crv", "Pick a profile curve", GH_ParamAccess.item);
            // The origin point has no default, so the sweep cannot run until a point is connected.
            // Per this description, the point is read relative to the profile on the XY plane.
            pManager.AddPointParameter("Profile Origin Point", "O-Pt", "Anchor point. It's related to the profile curve on XY-plane.", GH_ParamAccess.item);          
            pManager.AddIntegerParameter("", "", "", GH_ParamAccess.item, 0);
            pManager.AddBooleanParameter("SwapXY", "S", "Swap a plane's X and Y axes", GH_ParamAccess.item, false);
            // Defaults to 0 and is forwarded unchanged, and the meaning of 1, 2 and 3 is defined
            // by the sweep helper.
            pManager.AddIntegerParameter("Flip Options", "F", "Flip a plane's X and Y axes. Use 1, 2 or 3. 0 if default.", GH_ParamAccess.item, 0);
            pManager.AddIntegerParameter("", "", "", GH_ParamAccess.item, 0);
            // Capping is off by default, and by this description it is applied only when possible.
            pManager.AddBooleanParameter("Cap Brep", "C", "Cap resulted Brep if possible.", GH_ParamAccess.item, false);
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddCurveParameter("Oriented Profile", "C", "Oriented Curve", GH_ParamAccess.item);
            pManager.AddBrepParameter("Brep", "B", "Resulting Brep", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            if (!Initializer.IsLicenseValid)
            {
                base.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, SharedStates.ValidationMessage);
                return;
            }

            Curve railCrv = null;           
            int railOption = 0;
            Curve profileCurve = null;
            Point3d originPoint = new Point3d();
            int profileOption = 0;
            bool swapXY = false;
            int flipOption = 0;
            int directionOption = 0;
            bool capBrep = false;

            // Reads follow registration order, from 0 for the rail through 8 for the cap flag, and
            // the first failure leaves both outputs empty.
            if (!DA.GetData(0, ref railCrv)) return;
            if (!DA.GetData(1, ref railOption)) return;
            if (!DA.GetData(2, ref profileCurve)) return;            
            if (!DA.GetData(3, ref originPoint)) return;
            if (!DA.GetData(4, ref profileOption)) return;
            if (!DA.GetData(5, ref swapXY)) return;
            if (!DA.GetData(6, ref flipOption)) return;
            if (!DA.GetData(7, ref directionOption)) return;
            if (!DA.GetData(8, ref capBrep)) return;

            // The arguments are positional: rail, a fixed 0.0, profile, origin, swap flag, flip
            // option and cap flag.
            var outPutData = SweepAlongCurve_Cls.SweepingAlong_(
                railCrv,
                0.0,
                profileCurve,
                originPoint,
                swapXY,
                flipOption,
                capBrep);
          
            // Item1 feeds the oriented profile output and Item2 feeds the Brep output, in the
            // order they were registered.
            DA.SetData(0, outPutData.Item1);
            DA.SetData(1, outPutData.Item2);
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                using (var ms = new System.IO.MemoryStream(global::PrivoTo.Properties.Resources.SweepAlongCurve))
                    return new Bitmap(ms);
            }
        }

        /// <summary>
        /// Grasshopper matches saved instances by this GUID, so it must stay constant.
        /// </summary>
        public override Guid ComponentGuid => new Guid("90DA1AD4-F9EC-4DFD-BD85-49B8D59C5515");
        
    }
}
