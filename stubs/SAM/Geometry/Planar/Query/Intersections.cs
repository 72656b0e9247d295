// Stand-in for SAM.Geometry.Planar.Query.Intersections, Intersect, IntersectionDictionary and TraceFirst (SAM, which no registry serves).
using System.Collections.Generic;
using System.Linq;

namespace SAM.Geometry.Planar
{
    public static partial class Query
    {
        /// <summary>
        /// Points where the segments of segmentable2D meet those of segmentable2Ds, each point once; for overlapping
        /// collinear segments the ends of the overlap.
        /// </summary>
        public static List<Point2D> Intersections(ISegmentable2D segmentable2D, IEnumerable<ISegmentable2D> segmentable2Ds, double tolerance = Core.Tolerance.Micrometre)
        {
            if (segmentable2D == null || segmentable2Ds == null)
                return null;

            List<Point2D> result = new List<Point2D>();
            foreach (Segment2D segment2D_1 in segmentable2D.GetSegments())
            {
                foreach (ISegmentable2D segmentable2D_Temp in segmentable2Ds)
                {
                    List<Segment2D> segment2Ds = segmentable2D_Temp?.GetSegments();
                    if (segment2Ds == null)
                        continue;

                    foreach (Segment2D segment2D_2 in segment2Ds)
                    {
                        foreach (Point2D point2D in IntersectionPoint2Ds(segment2D_1, segment2D_2, tolerance))
                        {
                            if (!result.Exists(x => x.AlmostEquals(point2D, tolerance)))
                                result.Add(point2D);
                        }
                    }
                }
            }

            return result;
        }

        public static List<Point2D> Intersections(ISegmentable2D segmentable2D_1, ISegmentable2D segmentable2D_2, double tolerance = Core.Tolerance.Micrometre)
        {
            return Intersections(segmentable2D_1, new ISegmentable2D[] { segmentable2D_2 }, tolerance);
        }

        public static bool Intersect(ISegmentable2D segmentable2D_1, ISegmentable2D segmentable2D_2, double tolerance = Core.Tolerance.Micrometre)
        {
            List<Point2D> point2Ds = Intersections(segmentable2D_1, segmentable2D_2, tolerance);
            return point2Ds != null && point2Ds.Count != 0;
        }

        /// <summary>
        /// Points where the ray from point2D along vector2D meets the segments, nearest first, each with the segment it
        /// lies on.
        /// </summary>
        public static Dictionary<Point2D, Segment2D> IntersectionDictionary(Point2D point2D, Vector2D vector2D, IEnumerable<ISegmentable2D> segmentable2Ds, double tolerance = Core.Tolerance.Micrometre)
        {
            if (point2D == null || vector2D == null || segmentable2Ds == null)
                return null;

            Vector2D direction = vector2D.Unit;
            List<System.Tuple<double, Segment2D>> tuples = new List<System.Tuple<double, Segment2D>>();
            foreach (Segment2D segment2D in segmentable2Ds.Where(x => x != null).SelectMany(x => x.GetSegments()))
            {
                double parameter = RayParameter(point2D, direction, segment2D, tolerance);
                if (!double.IsNaN(parameter))
                    tuples.Add(new System.Tuple<double, Segment2D>(parameter, segment2D));
            }

            Dictionary<Point2D, Segment2D> result = new Dictionary<Point2D, Segment2D>();
            foreach (System.Tuple<double, Segment2D> tuple in tuples.OrderBy(x => x.Item1))
            {
                Point2D point2D_Intersection = point2D.GetMoved(direction * tuple.Item1);
                if (!result.ContainsKey(point2D_Intersection))
                    result[point2D_Intersection] = tuple.Item2;
            }

            return result;
        }

        /// <summary>
        /// Vector from point2D to the nearest point ahead (farther than the tolerance) where the ray along vector2D
        /// meets the segments; null when it meets none.
        /// </summary>
        public static Vector2D TraceFirst(Point2D point2D, Vector2D vector2D, IEnumerable<ISegmentable2D> segmentable2Ds, double tolerance = Core.Tolerance.Micrometre)
        {
            if (point2D == null || vector2D == null || segmentable2Ds == null)
                return null;

            Vector2D direction = vector2D.Unit;
            double parameter_Min = double.MaxValue;
            foreach (Segment2D segment2D in segmentable2Ds.Where(x => x != null).SelectMany(x => x.GetSegments()))
            {
                double parameter = RayParameter(point2D, direction, segment2D, tolerance);
                if (parameter > tolerance && parameter < parameter_Min)
                    parameter_Min = parameter;
            }

            return parameter_Min == double.MaxValue ? null : direction * parameter_Min;
        }

        /// <summary>
        /// Distance along the unit direction from point2D to where the ray meets segment2D (the nearest shared point
        /// when collinear); NaN when it does not.
        /// </summary>
        private static double RayParameter(Point2D point2D, Vector2D direction, Segment2D segment2D, double tolerance)
        {
            Vector2D vector2D = segment2D.Vector;
            Vector2D vector2D_Start = new Vector2D(point2D, segment2D[0]);
            double denominator = direction.CrossProduct(vector2D);
            if (System.Math.Abs(denominator) <= tolerance * vector2D.Length)
            {
                if (System.Math.Abs(vector2D_Start.CrossProduct(direction)) > tolerance)
                    return double.NaN;

                double parameter_1 = vector2D_Start.DotProduct(direction);
                double parameter_2 = new Vector2D(point2D, segment2D[1]).DotProduct(direction);
                if (System.Math.Max(parameter_1, parameter_2) < -tolerance)
                    return double.NaN;

                return System.Math.Max(0, System.Math.Min(parameter_1, parameter_2));
            }

            double parameter = vector2D_Start.CrossProduct(vector2D) / denominator;
            if (parameter < -tolerance || segment2D.Distance(point2D.GetMoved(direction * parameter)) > tolerance)
                return double.NaN;

            return parameter;
        }

        /// <summary>
        /// Points shared by two segments: none, the crossing point, or for collinear overlapping segments the ends of
        /// the overlap.
        /// </summary>
        internal static List<Point2D> IntersectionPoint2Ds(Segment2D segment2D_1, Segment2D segment2D_2, double tolerance)
        {
            List<Point2D> result = new List<Point2D>();

            Vector2D vector2D_1 = segment2D_1.Vector;
            Vector2D vector2D_2 = segment2D_2.Vector;
            double denominator = vector2D_1.CrossProduct(vector2D_2);
            if (System.Math.Abs(denominator) <= tolerance * vector2D_1.Length * vector2D_2.Length)
            {
                foreach (Point2D point2D in segment2D_1.GetPoints().FindAll(x => segment2D_2.Distance(x) <= tolerance).Concat(segment2D_2.GetPoints().FindAll(x => segment2D_1.Distance(x) <= tolerance)))
                {
                    if (!result.Exists(x => x.AlmostEquals(point2D, tolerance)))
                        result.Add(point2D);
                }

                return result;
            }

            double parameter = new Vector2D(segment2D_1[0], segment2D_2[0]).CrossProduct(vector2D_2) / denominator;
            Point2D point2D_Intersection = segment2D_1[0].GetMoved(vector2D_1 * parameter);
            if (segment2D_1.Distance(point2D_Intersection) <= tolerance && segment2D_2.Distance(point2D_Intersection) <= tolerance)
                result.Add(point2D_Intersection);

            return result;
        }
    }
}
