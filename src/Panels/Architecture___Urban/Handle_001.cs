using Grasshopper.Kernel;
using PrivoTo.BK_Prop_Classes;
using PrivoTo.Properties;
using PrivoTo.Specials_Globals;
using Rhino.Geometry;
using System;
using PrivoTo.PluginInitializer;
using System.Runtime.Intrinsics.X86;



namespace PrivoTo.Panels.Architecture___Urban
{
    /// <summary>
    /// Grasshopper component that builds a single handle Brep at a picked point.
    /// </summary>
    public class Handle_001 : GH_Component
    {


        #region Constructors

        // Constructor for the Handle_001 class, which inherits from GH_Component
        public Handle_001()
          : base("Handle 001", "HDL 001",
              "Construct a handle 001",
              MyCategory.Category, "01. Arcitecture & Urban")
        {
        }

        // Called when a new instance of this component is added to a document. 
        public override void AddedToDocument(GH_Document document)
        {
            // Call the base class implementation to ensure default behavior
            base.AddedToDocument(document);
            if (SharedStates.Monitoring)
            {
                // Retrieve token data from the token getter utility class for secure access
                var tokenData = TokenGetterFromDirectory_Cls.GetTokenData();

                // Log the usage of this component using the token data
                // "this.Name" is the name of the component as shown in Grasshopper (e.g. "Wall")
                UsageLogger.LogComponentUsage(this.Name, tokenData);
            }
        }

        #endregion


        #region Register Inputs / Outputs


        /// <summary>
        /// Input 1 is an unnamed spacer, so length, diameter and height are read from inputs 2, 3
        /// and 4.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // No default is given, so the solve stops until a point is connected.
            pManager.AddPointParameter("Origin Point", "OP", "Pick origin point", GH_ParamAccess.item);
            pManager.AddIntegerParameter("", "", "", GH_ParamAccess.item, 0);

            pManager.AddNumberParameter("Handle Length", "L", "Handle lenfth", GH_ParamAccess.item, 35);
            pManager.AddNumberParameter("Handle Diameter", "D", "Handle diameter", GH_ParamAccess.item, 1.8);
            pManager.AddNumberParameter("Handle Height", "H", "Handle height", GH_ParamAccess.item, 3.2);

        }
        // Set up the output parameters
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            // Resulting handle geometry
            pManager.AddBrepParameter("Handle 001", "HDL 001", "Resulted handle", GH_ParamAccess.item);
        }
        #endregion


        #region Solve Instance

        // This method runs when the component is triggered
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            //...........................
            // Sanity check for plugin state and license and other such global checkups
            // If the plugin is not valid, add a runtime message and exit the method

            if (!Initializer.IsLicenseValid)
            {
                // On an invalid licence the handle output stays empty.
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, SharedStates.ValidationMessage);
                return;
            }
            //...........................


            // Input parameters
            Point3d OP = new Point3d();

            // Spacer value. Unlike the other reads, its read result is not checked.
            int SpaceNum = 0;
            // HH_text_ is length (input 2), HD_text_ is diameter (3) and HHE_text_ is height (4).
            // All three are numbers, not text.
            double HH_text_ = 0.0;
            double HD_text_ = 0.0;
            double HHE_text_ = 0.0;

            // Fetch input values from Grasshopper
            if (!DA.GetData(0, ref OP)) return;
            // A failed spacer read does not stop the solve.
            DA.GetData(1, ref SpaceNum);
            // The defaults are 35, 1.8 and 3.2, in model units.
            if (!DA.GetData(2, ref HH_text_)) return;
            if (!DA.GetData(3, ref HD_text_)) return;
            if (!DA.GetData(4, ref HHE_text_)) return;


            // Method that constructs final user object
            Brep HDL_001_Obj = Handle_001_Cls.ConstructHandle001_(OP, HH_text_, HD_text_, HHE_text_);

            // Set output data (Brep output)
            DA.SetData(0, HDL_001_Obj);
        }


        #endregion


        #region Properties


        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                using (var ms = new System.IO.MemoryStream(Resources.Handle001))
                {
                    return new System.Drawing.Bitmap(ms);
                }
            }
        }


        /// <summary>
        /// Quarternary places this component in the fourth exposure group of the tab.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.quarternary;


        public override Guid ComponentGuid
        {
            // Saved Grasshopper files find this component by this GUID. Changing it breaks
            // existing definitions.
            get { return new Guid("6B2EE46B-87AF-4BF0-873A-840CED609B02"); }
        }
        #endregion
    }
}
