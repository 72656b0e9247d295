// Stand-in for SAM.Geometry.Planar.Query.ExternalPolygon2Ds (SAM, which no registry serves).
using System.Collections.Generic;
using System.Linq;

namespace SAM.Geometry.Planar
{
    public static partial class Query
    {
        /// <summary>
        /// Outer outlines of the area enclosed by the edges: closed edges count as they are, loose segments are joined
        /// end to end into closed loops (open chains are dropped), and the loops are united.
        /// </summary>
        public static List<Polygon2D> ExternalPolygon2Ds(IEnumerable<ISegmentable2D> segmentable2Ds, double tolerance = Core.Tolerance.Micrometre)
        {
            if (segmentable2Ds == null)
                return null;

            List<Polygon2D> polygon2Ds = new List<Polygon2D>();
            List<Segment2D> segment2Ds = new List<Segment2D>();
            foreach (ISegmentable2D segmentable2D in segmentable2Ds.Where(x => x != null))
            {
                if (segmentable2D is IClosed2D)
                    polygon2Ds.Add(new Polygon2D(segmentable2D.GetPoints()));
                else
                    segment2Ds.AddRange(segmentable2D.GetSegments());
            }

            polygon2Ds.AddRange(Loops(segment2Ds, tolerance).ConvertAll(x => new Polygon2D(x)));

            return Union(polygon2Ds.FindAll(x => x.GetArea() > tolerance * tolerance), tolerance);
        }

        /// <summary>
        /// Closed loops made by joining segments whose ends lie within the tolerance; segments that close no loop are
        /// dropped.
        /// </summary>
        internal static List<List<Point2D>> Loops(IEnumerable<Segment2D> segment2Ds, double tolerance)
        {
            List<Segment2D> segment2Ds_Remaining = segment2Ds.Where(x => x != null && x.GetLength() > tolerance).ToList();

            List<List<Point2D>> result = new List<List<Point2D>>();
            while (segment2Ds_Remaining.Count > 0)
            {
                List<Point2D> point2Ds = segment2Ds_Remaining[0].GetPoints();
                segment2Ds_Remaining.RemoveAt(0);

                while (true)
                {
                    Point2D point2D = point2Ds[point2Ds.Count - 1];
                    if (point2Ds.Count > 3 && point2D.Distance(point2Ds[0]) <= tolerance)
                    {
                        point2Ds.RemoveAt(point2Ds.Count - 1);
                        result.Add(point2Ds);
                        break;
                    }

                    int index = segment2Ds_Remaining.FindIndex(x => x[0].Distance(point2D) <= tolerance || x[1].Distance(point2D) <= tolerance);
                    if (index == -1)
                        break;

                    Segment2D segment2D = segment2Ds_Remaining[index];
                    segment2Ds_Remaining.RemoveAt(index);
                    point2Ds.Add(segment2D[0].Distance(point2D) <= tolerance ? segment2D[1] : segment2D[0]);
                }
            }

            return result;
        }
    }
}
