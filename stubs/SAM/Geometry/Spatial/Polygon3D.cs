// Stand-in for SAM.Geometry.Spatial.Polygon3D (SAM, which no registry serves).
using System.Collections.Generic;

namespace SAM.Geometry.Spatial
{
    /// <summary>
    /// Closed planar outline through its points in order; the last point joins back to the first.
    /// </summary>
    public class Polygon3D : IClosedPlanar3D, ISegmentable3D
    {
        private List<Point3D> point3Ds;

        public Polygon3D(IEnumerable<Point3D> point3Ds)
        {
            this.point3Ds = new List<Point3D>(point3Ds);
        }

        public List<Point3D> GetPoints()
        {
            return new List<Point3D>(point3Ds);
        }

        public List<Segment3D> GetSegments()
        {
            List<Segment3D> result = new List<Segment3D>();
            for (int i = 0; i < point3Ds.Count; i++)
                result.Add(new Segment3D(point3Ds[i], point3Ds[(i + 1) % point3Ds.Count]));

            return result;
        }

        /// <summary>
        /// Plane through the first point; its normal (Newell's method) sees the points counter-clockwise.
        /// </summary>
        public Plane GetPlane()
        {
            Vector3D normal = new Vector3D(0, 0, 0);
            for (int i = 0; i < point3Ds.Count; i++)
            {
                Point3D point3D_1 = point3Ds[i];
                Point3D point3D_2 = point3Ds[(i + 1) % point3Ds.Count];
                normal = normal + new Vector3D((point3D_1.Y - point3D_2.Y) * (point3D_1.Z + point3D_2.Z), (point3D_1.Z - point3D_2.Z) * (point3D_1.X + point3D_2.X), (point3D_1.X - point3D_2.X) * (point3D_1.Y + point3D_2.Y));
            }

            return new Plane(point3Ds[0], normal);
        }
    }
}
