// Stand-in for SAM.Geometry.Planar.Vector2D (SAM, which no registry serves).
namespace SAM.Geometry.Planar
{
    public class Vector2D : ISAMGeometry2D
    {
        public Vector2D(double x, double y)
        {
            X = x;
            Y = y;
        }

        public Vector2D(Point2D start, Point2D end)
            : this(end.X - start.X, end.Y - start.Y)
        {
        }

        public double X { get; }

        public double Y { get; }

        public double Length
        {
            get
            {
                return System.Math.Sqrt(X * X + Y * Y);
            }
        }

        /// <summary>
        /// The vector scaled to length 1 (NaN components for a zero vector).
        /// </summary>
        public Vector2D Unit
        {
            get
            {
                double length = Length;
                return new Vector2D(X / length, Y / length);
            }
        }

        public Vector2D GetNegated()
        {
            return new Vector2D(-X, -Y);
        }

        internal double DotProduct(Vector2D vector2D)
        {
            return X * vector2D.X + Y * vector2D.Y;
        }

        /// <summary>
        /// The z component of the 3D cross product; positive when vector2D turns counter-clockwise from this one.
        /// </summary>
        internal double CrossProduct(Vector2D vector2D)
        {
            return X * vector2D.Y - Y * vector2D.X;
        }

        public static Vector2D operator *(Vector2D vector2D, double factor)
        {
            return new Vector2D(vector2D.X * factor, vector2D.Y * factor);
        }
    }
}
