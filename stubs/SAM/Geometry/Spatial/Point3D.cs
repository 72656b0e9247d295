// Stand-in for SAM.Geometry.Spatial.Point3D (SAM, which no registry serves).
namespace SAM.Geometry.Spatial
{
    public class Point3D : ISAMGeometry3D
    {
        public Point3D(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; }

        public double Y { get; }

        public double Z { get; }

        /// <summary>
        /// The moved point (a Point3D).
        /// </summary>
        public ISAMGeometry3D GetMoved(Vector3D vector3D)
        {
            return new Point3D(X + vector3D.X, Y + vector3D.Y, Z + vector3D.Z);
        }

        public double Distance(Point3D point3D)
        {
            return new Vector3D(this, point3D).Length;
        }

        public bool AlmostEquals(Point3D point3D, double tolerance = Core.Tolerance.Micrometre)
        {
            return point3D != null && Distance(point3D) <= tolerance;
        }

        public override bool Equals(object obj)
        {
            return obj is Point3D point3D && point3D.X == X && point3D.Y == Y && point3D.Z == Z;
        }

        public override int GetHashCode()
        {
            return X.GetHashCode() ^ (Y.GetHashCode() * 397) ^ (Z.GetHashCode() * 7919);
        }
    }
}
