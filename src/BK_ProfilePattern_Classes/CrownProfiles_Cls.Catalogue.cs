using System;
using System.Collections.Generic;
using Rhino.Geometry;

using static PrivoTo.BK_Profile_Patterns_Classes.CasingProfiles_Cls;

namespace PrivoTo.BK_ProfilePattern_Classes
{
    /// <summary>
    /// Catalogue half of the crown class. The outlines are not stored as tables: each one is
    /// worked out from its index, so two calls with the same index always give the same profile.
    /// </summary>
    internal partial class CrownProfiles_Cls
    {
        /// <summary>
        /// Builds crown outline number profileIndex (0 to 54) as a closed degree-2 NURBS curve in
        /// the world XY plane, wall side on x = 0, then moves it so the ceiling flat lands on
        /// anchorPoint and the outline hangs below it, as a crown hangs from its rail. Any other
        /// index throws ArgumentException before any geometry is made. Point3d.Unset is treated as
        /// the origin.
        /// </summary>
        public static Curve CreateCrownProfiles(int profileIndex, Point3d anchorPoint = default)
        {
            // Negative numbers and anything from 55 up are rejected, as in the base catalogue.
            if (profileIndex < 0 || profileIndex > 54)
            {
                throw new ArgumentException(@" Invalid profileIndex");
            }

            Point3d originPoint = new Point3d(0.0, 0.0, 0.0);
            anchorPoint = anchorPoint == Point3d.Unset ? new Point3d(0, 0, 0) : anchorPoint;

            // The rule. StoreProfiles fills its grid column by column, 11 rows per column, so
            // index / 11 is the column and sets the drop (height): 6, 7.5, 9, 10.5 or 12, under
            // the 15 between rows. The row, index % 11, sets the projection (width) from 0.6 to
            // 1.6 times the drop, at most 19.2 of the 35 between columns, and row % 3 picks the
            // face: 0 cove, 1 ogee (hollow below, round above), 2 reverse ogee (round below,
            // hollow above). No two indices share both sizes, so every outline is distinct.
            int row = profileIndex % 11;
            double height = 6.0 + 1.5 * (profileIndex / 11);
            double width = height * (0.6 + 0.1 * row);
            int faceStyle = row % 3;

            // Small square edges where the face meets the wall (bottom) and the ceiling (top),
            // and the back corner cut off by a chamfer, as on a sprung crown.
            double edge = 0.1 * height;
            double chamfer = 0.35 * Math.Min(width, height);
            Point3d faceStart = new Point3d(edge, 0, 0);
            Point3d faceEnd = new Point3d(width, height - edge, 0);
            Point3d faceMid = new Point3d((edge + width) / 2.0, (height - edge) / 2.0, 0);

            // Outline runs anticlockwise from the origin: bottom edge, face, top edge, ceiling
            // flat, back chamfer and down the wall.
            List<Point3d> controlPts = new List<Point3d> { originPoint };
            List<double> weights = new List<double> { 1.0 };

            LineTo(controlPts, weights, faceStart);
            switch (faceStyle)
            {
                case 1:
                    ArcTo(controlPts, weights, new Point3d(faceStart.X, faceMid.Y, 0), faceMid);
                    ArcTo(controlPts, weights, new Point3d(faceEnd.X, faceMid.Y, 0), faceEnd);
                    break;
                case 2:
                    ArcTo(controlPts, weights, new Point3d(faceMid.X, faceStart.Y, 0), faceMid);
                    ArcTo(controlPts, weights, new Point3d(faceMid.X, faceEnd.Y, 0), faceEnd);
                    break;
                default:
                    ArcTo(controlPts, weights, new Point3d(faceStart.X, faceEnd.Y, 0), faceEnd);
                    break;
            }
            LineTo(controlPts, weights, new Point3d(width, height, 0));
            LineTo(controlPts, weights, new Point3d(chamfer, height, 0));
            LineTo(controlPts, weights, new Point3d(0, height - chamfer, 0));
            // Back to the first point, which closes the loop exactly.
            LineTo(controlPts, weights, originPoint);

            return SpansToCurve(controlPts, weights, new Point3d(0, height, 0), anchorPoint);
        }
    }
}
