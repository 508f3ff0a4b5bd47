using Rhino;
using Rhino.Geometry;
using System;

namespace PrivoTo.BK_Base_Classes
{
    /*
     * This class is binde to a GH component and therefor be used only by it but can be
     * used from RhinoCommon environment as a library.
     *
     * This class creates a closest SubCurve then tenth the parent curve
     */
    internal class SubCurveWithOptions_Cls
    {
        // These methods require the "chooseOption" but doesn't have the input param validation, since the component suppose to have such validation
        public static Curve TrimCurveDinamically_(Curve inputCurve, double trimLength, int chooseOption)
        {
            // Option 0 trims trimLength from both ends, 1 from the start only, 2 from the end
            // only; any other value throws.
            switch (chooseOption)
            {
                case 0:
                    // Trim returns null when the curve is too short to remove that length.
                    return inputCurve.Trim(CurveEnd.Both, trimLength);

                case 1:
                    return inputCurve.Trim(CurveEnd.Start, trimLength);

                case 2:
                    return inputCurve.Trim(CurveEnd.End, trimLength);
                default:
                    throw new ArgumentOutOfRangeException("chooseOption", "Invalid trim option selected.");
            }
        }
    }
}
