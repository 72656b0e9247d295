// Stand-in for SAM.Geometry.Planar.Point2D (SAM, which no registry serves).
namespace SAM.Geometry.Planar
{
    public class Point2D : ISAMGeometry2D
    {
        public Point2D(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; }

        public double Y { get; }

        public Point2D GetMoved(Vector2D vector2D)
        {
            return new Point2D(X + vector2D.X, Y + vector2D.Y);
        }

        public double Distance(Point2D point2D)
        {
            return new Vector2D(this, point2D).Length;
        }

        internal bool AlmostEquals(Point2D point2D, double tolerance = Core.Tolerance.Micrometre)
        {
            return point2D != null && Distance(point2D) <= tolerance;
        }

        public override bool Equals(object obj)
        {
            return obj is Point2D point2D && point2D.X == X && point2D.Y == Y;
        }

        public override int GetHashCode()
        {
            return X.GetHashCode() ^ (Y.GetHashCode() * 397);
        }
    }
}
