// Stand-in for SAM.Geometry.Planar.Polygon2D (SAM, which no registry serves).
using System.Collections.Generic;
using System.Linq;

namespace SAM.Geometry.Planar
{
    /// <summary>
    /// Closed outline through its points in order; the last point joins back to the first.
    /// </summary>
    public class Polygon2D : ISegmentable2D, IClosed2D
    {
        private List<Point2D> point2Ds;

        public Polygon2D(IEnumerable<Point2D> point2Ds)
        {
            this.point2Ds = new List<Point2D>(point2Ds);
        }

        public Polygon2D(Polygon2D polygon2D)
            : this(polygon2D.point2Ds)
        {
        }

        public List<Point2D> GetPoints()
        {
            return new List<Point2D>(point2Ds);
        }

        public List<Segment2D> GetSegments()
        {
            List<Segment2D> result = new List<Segment2D>();
            for (int i = 0; i < point2Ds.Count; i++)
                result.Add(new Segment2D(point2Ds[i], point2Ds[(i + 1) % point2Ds.Count]));

            return result;
        }

        public double GetLength()
        {
            return GetSegments().Sum(x => x.GetLength());
        }

        /// <summary>
        /// Shoelace area: positive for counter-clockwise points.
        /// </summary>
        internal double GetSignedArea()
        {
            double result = 0;
            for (int i = 0; i < point2Ds.Count; i++)
            {
                Point2D point2D_1 = point2Ds[i];
                Point2D point2D_2 = point2Ds[(i + 1) % point2Ds.Count];
                result += point2D_1.X * point2D_2.Y - point2D_2.X * point2D_1.Y;
            }

            return result / 2;
        }

        public double GetArea()
        {
            return System.Math.Abs(GetSignedArea());
        }

        /// <summary>
        /// Distance from point2D to the outline (0 on the outline, also for points inside measured to the nearest edge).
        /// </summary>
        public double Distance(Point2D point2D)
        {
            return GetSegments().Min(x => x.Distance(point2D));
        }

        public bool On(Point2D point2D, double tolerance = Core.Tolerance.Micrometre)
        {
            return point2D != null && Distance(point2D) <= tolerance;
        }

        /// <summary>
        /// Strictly inside: points on the outline (within tolerance) are not inside.
        /// </summary>
        public bool Inside(Point2D point2D, double tolerance = Core.Tolerance.Micrometre)
        {
            if (point2D == null || On(point2D, tolerance))
                return false;

            bool result = false;
            for (int i = 0, j = point2Ds.Count - 1; i < point2Ds.Count; j = i++)
            {
                Point2D point2D_1 = point2Ds[i];
                Point2D point2D_2 = point2Ds[j];
                if ((point2D_1.Y > point2D.Y) != (point2D_2.Y > point2D.Y) && point2D.X < (point2D_2.X - point2D_1.X) * (point2D.Y - point2D_1.Y) / (point2D_2.Y - point2D_1.Y) + point2D_1.X)
                    result = !result;
            }

            return result;
        }

        /// <summary>
        /// True when every point of polygon2D lies strictly inside this polygon.
        /// </summary>
        public bool Inside(Polygon2D polygon2D, double tolerance = Core.Tolerance.Micrometre)
        {
            return polygon2D != null && polygon2D.point2Ds.Count != 0 && polygon2D.point2Ds.TrueForAll(x => Inside(x, tolerance));
        }
    }
}
