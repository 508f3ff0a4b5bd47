using Rhino.Geometry;


namespace PrivoTo.BK_Base_Classes
{
    class Orientator_Cls
    {
        public static Plane CreateInitialPlane(Point3d inPt)
        {
            // This is the world XY orientation moved to inPt.
            Plane initPlane = new Plane(inPt, new Vector3d(1, 0, 0), new Vector3d(0, 1, 0));

            return initPlane;
        }

        public static Plane CreateFinalPlane(Point3d finPt, Vector3d normal)
        {
            // Determine the Y-axis by constructing PLANE X,Y : Constructs a perpendicular vector to the normal : cross product of the arbitrary vector and the normal
            var yAxis = Vector3d.CrossProduct(new Vector3d(1, 0, 0), normal);
            // The X axis stays world X whatever the normal is.
            Plane finPlane = new Plane(finPt, new Vector3d(1, 0, 0), yAxis);

            return finPlane;
        }

        public static void OrientAndAplyToObject(GeometryBase Geo, Plane initiaPlane, Plane finalPlane)
        {
            Transform xform = Transform.PlaneToPlane(initiaPlane, finalPlane);
            Geo.Transform(xform);
        }
    }
}
