namespace PrivoTo.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("PrivoTo.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static byte[] B_16_16 => (byte[])ResourceManager.GetObject("B_16_16", resourceCulture);
        internal static byte[] BaseProfile => (byte[])ResourceManager.GetObject("BaseProfile", resourceCulture);
        internal static byte[] Cabinet001 => (byte[])ResourceManager.GetObject("Cabinet001", resourceCulture);
        internal static byte[] CasingProfile => (byte[])ResourceManager.GetObject("CasingProfile", resourceCulture);
        internal static byte[] CoffeTable001 => (byte[])ResourceManager.GetObject("CoffeTable001", resourceCulture);
        internal static byte[] CoffeTable002 => (byte[])ResourceManager.GetObject("CoffeTable002", resourceCulture);
        internal static byte[] ComingSoon => (byte[])ResourceManager.GetObject("ComingSoon", resourceCulture);
        internal static byte[] ComingSoon_ArtOpt => (byte[])ResourceManager.GetObject("ComingSoon_ArtOpt", resourceCulture);
        internal static byte[] CreateSlabByRails => (byte[])ResourceManager.GetObject("CreateSlabByRails", resourceCulture);
        internal static byte[] CrownProfile => (byte[])ResourceManager.GetObject("CrownProfile", resourceCulture);
        internal static byte[] Curve2DScaleByDistance => (byte[])ResourceManager.GetObject("Curve2DScaleByDistance", resourceCulture);
        internal static byte[] CustomColor => (byte[])ResourceManager.GetObject("CustomColor", resourceCulture);
        internal static byte[] CustomRange => (byte[])ResourceManager.GetObject("CustomRange", resourceCulture);
        internal static byte[] CustomVector => (byte[])ResourceManager.GetObject("CustomVector", resourceCulture);
        internal static byte[] DeconstructBrep => (byte[])ResourceManager.GetObject("DeconstructBrep", resourceCulture);
        internal static byte[] DivideCurveWithOptions => (byte[])ResourceManager.GetObject("DivideCurveWithOptions", resourceCulture);
        internal static byte[] Door001 => (byte[])ResourceManager.GetObject("Door001", resourceCulture);
        internal static byte[] Door002 => (byte[])ResourceManager.GetObject("Door002", resourceCulture);
        internal static byte[] DoorFrame001 => (byte[])ResourceManager.GetObject("DoorFrame001", resourceCulture);
        internal static byte[] DoorFrames => (byte[])ResourceManager.GetObject("DoorFrames", resourceCulture);
        internal static byte[] ExtrudeBothSides => (byte[])ResourceManager.GetObject("ExtrudeBothSides", resourceCulture);
        internal static byte[] Feedback => (byte[])ResourceManager.GetObject("Feedback", resourceCulture);
        internal static byte[] FloorCeiling => (byte[])ResourceManager.GetObject("FloorCeiling", resourceCulture);
        internal static byte[] FormaterBool => (byte[])ResourceManager.GetObject("FormaterBool", resourceCulture);
        internal static byte[] FormaterNumber => (byte[])ResourceManager.GetObject("FormaterNumber", resourceCulture);
        internal static byte[] Fountain001 => (byte[])ResourceManager.GetObject("Fountain001", resourceCulture);
        internal static byte[] GetParallelCurves => (byte[])ResourceManager.GetObject("GetParallelCurves", resourceCulture);
        internal static byte[] Handle001 => (byte[])ResourceManager.GetObject("Handle001", resourceCulture);
        internal static byte[] InstaDesign => (byte[])ResourceManager.GetObject("InstaDesign", resourceCulture);
        internal static byte[] LicenseActivator => (byte[])ResourceManager.GetObject("LicenseActivator", resourceCulture);
        internal static byte[] Lustre001 => (byte[])ResourceManager.GetObject("Lustre001", resourceCulture);
        internal static byte[] PrivoTo => (byte[])ResourceManager.GetObject("PrivoTo", resourceCulture);
        internal static byte[] PrivoTo_0 => (byte[])ResourceManager.GetObject("PrivoTo_0", resourceCulture);
        internal static byte[] PrivoTo_1 => (byte[])ResourceManager.GetObject("PrivoTo_1", resourceCulture);
        internal static byte[] PrivoTo_x => (byte[])ResourceManager.GetObject("PrivoTo_x", resourceCulture);
        internal static byte[] Pillar => (byte[])ResourceManager.GetObject("Pillar", resourceCulture);
        internal static byte[] PlumbingPipe => (byte[])ResourceManager.GetObject("PlumbingPipe", resourceCulture);
        internal static byte[] PolarArray => (byte[])ResourceManager.GetObject("PolarArray", resourceCulture);
        internal static byte[] Property1_OFC => (byte[])ResourceManager.GetObject("Property1_OFC", resourceCulture);
        internal static byte[] Property2_FC => (byte[])ResourceManager.GetObject("Property2_FC", resourceCulture);
        internal static byte[] Railing001 => (byte[])ResourceManager.GetObject("Railing001", resourceCulture);
        internal static byte[] RectangularArray => (byte[])ResourceManager.GetObject("RectangularArray", resourceCulture);
        internal static byte[] RectangularPaneling => (byte[])ResourceManager.GetObject("RectangularPaneling", resourceCulture);
        internal static byte[] Road => (byte[])ResourceManager.GetObject("Road", resourceCulture);
        internal static byte[] SegmentsAtKinkPlaces => (byte[])ResourceManager.GetObject("SegmentsAtKinkPlaces", resourceCulture);
        internal static byte[] Selector => (byte[])ResourceManager.GetObject("Selector", resourceCulture);
        internal static byte[] ShatterCurveWithGap => (byte[])ResourceManager.GetObject("ShatterCurveWithGap", resourceCulture);
        internal static byte[] ShortenSegments => (byte[])ResourceManager.GetObject("ShortenSegments", resourceCulture);
        internal static byte[] Spiral001 => (byte[])ResourceManager.GetObject("Spiral001", resourceCulture);
        internal static byte[] Stool001 => (byte[])ResourceManager.GetObject("Stool001", resourceCulture);
        internal static byte[] StreetLight001 => (byte[])ResourceManager.GetObject("StreetLight001", resourceCulture);
        internal static byte[] SubCurve => (byte[])ResourceManager.GetObject("SubCurve", resourceCulture);
        internal static byte[] SubCurveWithOptions => (byte[])ResourceManager.GetObject("SubCurveWithOptions", resourceCulture);
        internal static byte[] SweepAlongCurve => (byte[])ResourceManager.GetObject("SweepAlongCurve", resourceCulture);
        internal static byte[] tIco => (byte[])ResourceManager.GetObject("tIco", resourceCulture);
        internal static byte[] TrimCurveByCurve => (byte[])ResourceManager.GetObject("TrimCurveByCurve", resourceCulture);
        internal static byte[] TV001 => (byte[])ResourceManager.GetObject("TV001", resourceCulture);
        internal static byte[] Vase001 => (byte[])ResourceManager.GetObject("Vase001", resourceCulture);
        internal static byte[] VChecker => (byte[])ResourceManager.GetObject("VChecker", resourceCulture);
        internal static byte[] VS_Checker => (byte[])ResourceManager.GetObject("VS_Checker", resourceCulture);
        internal static byte[] Window001 => (byte[])ResourceManager.GetObject("Window001", resourceCulture);
    }
}
