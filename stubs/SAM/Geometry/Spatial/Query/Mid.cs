// Stand-in for SAM.Geometry.Spatial.Query.Mid, ExtremePoints and AlmostSimilar (SAM, which no registry serves).
using System.Collections.Generic;
using System.Linq;

namespace SAM.Geometry.Spatial
{
    public static partial class Query
    {
        public static Point3D Mid(this Point3D point3D_1, Point3D point3D_2)
        {
            return new Point3D((point3D_1.X + point3D_2.X) / 2, (point3D_1.Y + point3D_2.Y) / 2, (point3D_1.Z + point3D_2.Z) / 2);
        }

        public static Point3D Mid(this Segment3D segment3D)
        {
            return segment3D[0].Mid(segment3D[1]);
        }

        /// <summary>
        /// The two points farthest apart (both the same point when there is one; null when there is none).
        /// </summary>
        public static void ExtremePoints(this IEnumerable<Point3D> point3Ds, out Point3D point3D_1, out Point3D point3D_2)
        {
            List<Point3D> point3Ds_Temp = point3Ds?.Where(x => x != null).ToList();
            point3D_1 = point3Ds_Temp?.FirstOrDefault();
            point3D_2 = point3D_1;
            if (point3D_1 == null)
                return;

            double distance_Max = 0;
            for (int i = 0; i < point3Ds_Temp.Count; i++)
            {
                for (int j = i + 1; j < point3Ds_Temp.Count; j++)
                {
                    double distance = point3Ds_Temp[i].Distance(point3Ds_Temp[j]);
                    if (distance > distance_Max)
                    {
                        distance_Max = distance;
                        point3D_1 = point3Ds_Temp[i];
                        point3D_2 = point3Ds_Temp[j];
                    }
                }
            }
        }

        /// <summary>
        /// True when the vectors are parallel, pointing the same or the opposite way (unit vectors compared within the
        /// tolerance).
        /// </summary>
        public static bool AlmostSimilar(this Vector3D vector3D_1, Vector3D vector3D_2, double tolerance = Core.Tolerance.Micrometre)
        {
            if (vector3D_1 == null || vector3D_2 == null)
                return false;

            Vector3D unit = vector3D_2.Unit;
            return vector3D_1.Unit.AlmostEqual(unit, tolerance) || vector3D_1.Unit.AlmostEqual(-unit, tolerance);
        }
    }
}
