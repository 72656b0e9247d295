// Stand-in for SAM.Geometry.Spatial.Modify.SortByDistance (SAM, which no registry serves).
using System.Collections.Generic;

namespace SAM.Geometry.Spatial
{
    public static partial class Modify
    {
        /// <summary>
        /// Sorts the points in place, nearest to point3D first.
        /// </summary>
        public static void SortByDistance(this List<Point3D> point3Ds, Point3D point3D)
        {
            point3Ds.Sort((x, y) => x.Distance(point3D).CompareTo(y.Distance(point3D)));
        }
    }
}
