using System;
using System.Collections.Generic;
using Rhino.Geometry;
using Rhino;
using PrivoTo.Specials_Globals;

namespace PrivoTo.BK_Base_Classes
{
    internal class SurfaceBetweenTwoCoplanerCurves_Cls
    {
        /// <summary>
        /// Lofts between two closed, planar, parallel outlines; returns null when the loft yields
        /// nothing.
        /// </summary>
        public static Brep CreateSurfaceBetweenClosedCurves(Curve curveA, Curve curveB)
        {
            // Check if the curves are valid and closed
            if (!curveA.IsClosed || !curveB.IsClosed)
            {
                throw new InvalidOperationException("Both curves must be closed.");
            }

            // Check if the curves are planar and parallel
            if (!curveA.TryGetPlane(out Plane planeA))
            {
                throw new InvalidOperationException("Curve A is not planar.");
            }

            if (!curveB.TryGetPlane(out Plane planeB))
            {
                throw new InvalidOperationException("Curve B is not planar.");
            }

            // Parallel means normals within 0.1 degree; opposite normals (180 degrees) are
            // rejected even though the planes are parallel.
            if (Vector3d.VectorAngle(planeA.Normal, planeB.Normal) > RhinoMath.ToRadians(0.1))
            {
                throw new InvalidOperationException("Both curves must lie on the same parallel plane.");
            }

            // Create a loft between the two curves
            var curvesList = new List<Curve>();
            curvesList.Add(curveA);
            curvesList.Add(curveB);
            LoftType loft = LoftType.Normal;
            // Unset start and end points leave the loft open at both ends, and false means it is
            // not closed back to curveA.
            var breps = Brep.CreateFromLoft(curvesList, Point3d.Unset, Point3d.Unset, loft, false);

            // Check for successful creation and return the resulting Brep
            if (breps != null && breps.Length > 0)
            {
                return breps[0]; // Assuming you only need the first one
            }

            return null; // Return null if no Brep was created

        }
    }
}
