// Stand-in for SAM.Geometry.Planar.Query.MaxDistance and ExtremePoints (SAM, which no registry serves).
using System.Collections.Generic;
using System.Linq;

namespace SAM.Geometry.Planar
{
    public static partial class Query
    {
        /// <summary>
        /// The two points farthest apart (both the same point when there is one; null when there is none).
        /// </summary>
        public static void ExtremePoints(IEnumerable<Point2D> point2Ds, out Point2D point2D_1, out Point2D point2D_2)
        {
            List<Point2D> point2Ds_Temp = point2Ds?.Where(x => x != null).ToList();
            point2D_1 = point2Ds_Temp?.FirstOrDefault();
            point2D_2 = point2D_1;
            if (point2D_1 == null)
                return;

            double distance_Max = 0;
            for (int i = 0; i < point2Ds_Temp.Count; i++)
            {
                for (int j = i + 1; j < point2Ds_Temp.Count; j++)
                {
                    double distance = point2Ds_Temp[i].Distance(point2Ds_Temp[j]);
                    if (distance > distance_Max)
                    {
                        distance_Max = distance;
                        point2D_1 = point2Ds_Temp[i];
                        point2D_2 = point2Ds_Temp[j];
                    }
                }
            }
        }

        /// <summary>
        /// Largest distance between two of the points, with those points; NaN when there are none.
        /// </summary>
        public static double MaxDistance(IEnumerable<Point2D> point2Ds, out Point2D point2D_1, out Point2D point2D_2)
        {
            ExtremePoints(point2Ds, out point2D_1, out point2D_2);
            return point2D_1 == null ? double.NaN : point2D_1.Distance(point2D_2);
        }
    }
}
