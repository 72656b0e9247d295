// Stand-in for SAM.Geometry.Spatial.Vector3D (SAM, which no registry serves).
namespace SAM.Geometry.Spatial
{
    public class Vector3D : ISAMGeometry3D
    {
        public Vector3D(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public Vector3D(Point3D start, Point3D end)
            : this(end.X - start.X, end.Y - start.Y, end.Z - start.Z)
        {
        }

        internal static Vector3D WorldX
        {
            get
            {
                return new Vector3D(1, 0, 0);
            }
        }

        public static Vector3D WorldZ
        {
            get
            {
                return new Vector3D(0, 0, 1);
            }
        }

        public double X { get; private set; }

        public double Y { get; private set; }

        public double Z { get; private set; }

        public double Length
        {
            get
            {
                return System.Math.Sqrt(X * X + Y * Y + Z * Z);
            }
        }

        /// <summary>
        /// The vector scaled to length 1 (NaN components for a zero vector).
        /// </summary>
        public Vector3D Unit
        {
            get
            {
                return this / Length;
            }
        }

        public Vector3D GetNegated()
        {
            return new Vector3D(-X, -Y, -Z);
        }

        internal double DotProduct(Vector3D vector3D)
        {
            return X * vector3D.X + Y * vector3D.Y + Z * vector3D.Z;
        }

        internal Vector3D CrossProduct(Vector3D vector3D)
        {
            return new Vector3D(Y * vector3D.Z - Z * vector3D.Y, Z * vector3D.X - X * vector3D.Z, X * vector3D.Y - Y * vector3D.X);
        }

        public bool AlmostEqual(Vector3D vector3D, double tolerance = Core.Tolerance.Micrometre)
        {
            return vector3D != null && System.Math.Abs(X - vector3D.X) <= tolerance && System.Math.Abs(Y - vector3D.Y) <= tolerance && System.Math.Abs(Z - vector3D.Z) <= tolerance;
        }

        /// <summary>
        /// Rounds each component, in place, to a multiple of the tolerance.
        /// </summary>
        public void Round(double tolerance)
        {
            X = Core.Query.Round(X, tolerance);
            Y = Core.Query.Round(Y, tolerance);
            Z = Core.Query.Round(Z, tolerance);
        }

        public static Vector3D operator *(Vector3D vector3D, double factor)
        {
            return new Vector3D(vector3D.X * factor, vector3D.Y * factor, vector3D.Z * factor);
        }

        public static Vector3D operator /(Vector3D vector3D, double factor)
        {
            return new Vector3D(vector3D.X / factor, vector3D.Y / factor, vector3D.Z / factor);
        }

        public static Vector3D operator -(Vector3D vector3D)
        {
            return vector3D.GetNegated();
        }

        public static Vector3D operator +(Vector3D vector3D_1, Vector3D vector3D_2)
        {
            return new Vector3D(vector3D_1.X + vector3D_2.X, vector3D_1.Y + vector3D_2.Y, vector3D_1.Z + vector3D_2.Z);
        }

        /// <summary>
        /// The position vector of a point, for converters that return a point where a direction is meant.
        /// </summary>
        public static implicit operator Vector3D(Point3D point3D)
        {
            return point3D == null ? null : new Vector3D(point3D.X, point3D.Y, point3D.Z);
        }
    }
}
