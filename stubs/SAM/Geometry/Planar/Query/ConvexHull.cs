// Stand-in helper of SAM.Geometry.Planar.Query (SAM, which no registry serves): convex hull for Create.Rectangle2D.
using System.Collections.Generic;
using System.Linq;

namespace SAM.Geometry.Planar
{
    public static partial class Query
    {
        /// <summary>
        /// Convex hull, counter-clockwise, without collinear points (monotone chain).
        /// </summary>
        internal static List<Point2D> ConvexHull(IEnumerable<Point2D> point2Ds)
        {
            List<Point2D> point2Ds_Sorted = point2Ds?.Where(x => x != null).OrderBy(x => x.X).ThenBy(x => x.Y).ToList();
            if (point2Ds_Sorted == null || point2Ds_Sorted.Count < 3)
                return point2Ds_Sorted;

            List<Point2D> result = new List<Point2D>();
            for (int pass = 0; pass < 2; pass++)
            {
                int start = result.Count;
                foreach (Point2D point2D in point2Ds_Sorted)
                {
                    while (result.Count >= start + 2 && new Vector2D(result[result.Count - 2], result[result.Count - 1]).CrossProduct(new Vector2D(result[result.Count - 2], point2D)) <= 0)
                        result.RemoveAt(result.Count - 1);

                    result.Add(point2D);
                }

                result.RemoveAt(result.Count - 1);
                point2Ds_Sorted.Reverse();
            }

            return result;
        }
    }
}
