using System;
using System.Collections.Generic;
using System.Linq;

using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Data;
using Rhino;
using Rhino.DocObjects;
using Rhino.Geometry;
using Rhino.Collections;
using Grasshopper.Documentation;
using Rhino.UI.Gumball;

namespace PrivoTo.BK_Base_Classes
{
    internal class AlignClosedCurvesSeams_Cls
    {
        /// <summary>
        /// Lists of fewer than two curves, or an open first curve, come back as the same list
        /// object, not a copy.
        /// </summary>
        public static List<Curve> AlignSeams(List<Curve> curves)
        {
            if (curves == null || curves.Count < 2)
                return curves;

            Curve first = curves[0];

            // Check if the first curve is closed
            // If not, return the original list without any changes
            if (!first.IsClosed)
                return curves;

            // Get the seam point of the first curve
            Point3d seamPoint = first.PointAt(first.Domain.T0);

            List<Curve> alignedCurves = new List<Curve>();
            // Closed curves are duplicated before the seam moves, so the inputs are never changed;
            // failed or open curves are the same objects as passed in.
            alignedCurves.Add(first.DuplicateCurve());  // First curve remains unchanged

            for (int i = 1; i < curves.Count; i++)
            {
                Curve current = curves[i];

                // Check if the current curve is closed
                if (current.IsClosed)
                {

                    // Find the closest point on the current curve to the seam point of the first curve
                    if (current.ClosestPoint(seamPoint, out double t))
                    {
                        Curve newCurve = current.DuplicateCurve();

                        // Change the seam of the current curve to the closest point found
                        if (newCurve.ChangeClosedCurveSeam(t))
                        {
                            alignedCurves.Add(newCurve);
                            continue;
                        }
                    }
                }

                alignedCurves.Add(current);  // If the curve isn't closed or seam change fails, just add the original
            }

            return alignedCurves;
        }
    }
}
