using Rhino.Geometry;
using System;

namespace PrivoTo.BK_Base_Classes
{
    /// <summary>
    /// Evaluates a box at normalized coordinates and returns a plane there sized like the box.
    /// </summary>
    internal class EvaluateBox_Cls
    {
        // Static method to build the reference plane and return the evaluation point
        public static (Plane plane, Point3d point, bool isInside) Evaluate(Box box, double u = 0.5, double v = 0.5, double w = 0.5)
        {
            // An invalid box throws instead of giving a point.
            if (!box.IsValid)
            {
                throw new ArgumentException("The provided box is invalid.");
            }

            // Calculate the evaluation point
            Point3d evaluationPoint = box.PointAt(u, v, w);

            // Check if the point lies within the box bounds
            bool isInside = (u >= 0 && u <= 1 && v >= 0 && v <= 1 && w >= 0 && w <= 1);

            // Use the box plane as the base plane
            Plane basePlane = box.Plane;

            // Scale the base plane axes by the box dimensions
            Vector3d alignedXAxis = box.X.Length * basePlane.XAxis;
            Vector3d alignedYAxis = box.Y.Length * basePlane.YAxis;

            Plane referencePlane = new Plane(evaluationPoint, alignedXAxis, alignedYAxis);

            // Return the plane, point, and the boolean result
            return (referencePlane, evaluationPoint, isInside);
        }
    }
}
