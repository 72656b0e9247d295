// Stand-in for SAM.Geometry.Spatial.Shell (SAM, which no registry serves).
using System.Collections.Generic;
using System.Linq;

namespace SAM.Geometry.Spatial
{
    /// <summary>
    /// Closed set of planar faces bounding a solid.
    /// </summary>
    public class Shell : ISAMGeometry3D
    {
        private List<Face3D> face3Ds;

        public Shell(IEnumerable<Face3D> face3Ds)
        {
            this.face3Ds = face3Ds.Where(x => x != null).ToList();
        }

        public List<Face3D> Face3Ds
        {
            get
            {
                return new List<Face3D>(face3Ds);
            }
        }

        public BoundingBox3D GetBoundingBox()
        {
            return new BoundingBox3D(face3Ds.SelectMany(x => x.GetEdge3Ds()[0].GetPoints()));
        }

        /// <summary>
        /// Points where the segment meets the faces, each point once (a segment lying in a face's plane adds none for
        /// that face).
        /// </summary>
        public List<Point3D> IntersectionPoint3Ds(Segment3D segment3D, double tolerance = Core.Tolerance.Micrometre)
        {
            if (segment3D == null)
                return null;

            List<Point3D> result = new List<Point3D>();
            foreach (Face3D face3D in face3Ds)
            {
                if (Create.PlanarIntersectionResult(face3D.GetPlane(), segment3D, tolerance).Geometry3D is Point3D point3D && face3D.InRange(point3D, tolerance) && !result.Exists(x => x.AlmostEquals(point3D, tolerance)))
                    result.Add(point3D);
            }

            return result;
        }

        /// <summary>
        /// Strictly inside: false on the faces (within the tolerance). Counts the faces a ray from the point crosses.
        /// </summary>
        public bool Inside(Point3D point3D, double tolerance = Core.Tolerance.Micrometre)
        {
            if (point3D == null || face3Ds.Exists(x => x.InRange(point3D, tolerance)))
                return false;

            Vector3D direction = new Vector3D(0.5361, 0.6272, 0.5648).Unit;
            int count = 0;
            foreach (Face3D face3D in face3Ds)
            {
                Plane plane = face3D.GetPlane();
                double denominator = plane.Normal.DotProduct(direction);
                if (System.Math.Abs(denominator) < 1e-12)
                    continue;

                double parameter = -plane.SignedDistance(point3D) / denominator;
                if (parameter > 0 && face3D.InRange((Point3D)point3D.GetMoved(direction * parameter), tolerance))
                    count++;
            }

            return count % 2 == 1;
        }

        /// <summary>
        /// Enclosed volume from the faces (divergence theorem); exact for planar faces, so the tolerances are not
        /// needed.
        /// </summary>
        public double Volume(double tolerance_Snap = 0.001, double tolerance_Distance = Core.Tolerance.Micrometre)
        {
            return System.Math.Abs(face3Ds.Sum(x => x.GetArea() * x.GetPlane().Normal.DotProduct(new Vector3D(new Point3D(0, 0, 0), x.GetPlane().Origin)) / 3));
        }
    }
}
