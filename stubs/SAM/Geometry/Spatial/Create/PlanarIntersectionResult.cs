// Stand-in for SAM.Geometry.Spatial.Create.PlanarIntersectionResult (SAM, which no registry serves).
using System.Collections.Generic;

namespace SAM.Geometry.Spatial
{
    public static partial class Create
    {
        /// <summary>
        /// The point where the segment meets the plane, or the segment itself when it lies in the plane; nothing when
        /// both ends are on one side.
        /// </summary>
        public static PlanarIntersectionResult PlanarIntersectionResult(Plane plane, Segment3D segment3D, double tolerance = Core.Tolerance.Micrometre)
        {
            if (plane == null || segment3D == null)
                return null;

            double distance_1 = plane.SignedDistance(segment3D[0]);
            double distance_2 = plane.SignedDistance(segment3D[1]);

            List<ISAMGeometry3D> geometry3Ds = new List<ISAMGeometry3D>();
            if (System.Math.Abs(distance_1) <= tolerance && System.Math.Abs(distance_2) <= tolerance)
                geometry3Ds.Add(segment3D);
            else if (System.Math.Abs(distance_1) <= tolerance)
                geometry3Ds.Add(segment3D[0]);
            else if (System.Math.Abs(distance_2) <= tolerance)
                geometry3Ds.Add(segment3D[1]);
            else if ((distance_1 > 0) != (distance_2 > 0))
                geometry3Ds.Add(segment3D[0].GetMoved(new Vector3D(segment3D[0], segment3D[1]) * (distance_1 / (distance_1 - distance_2))));

            return new PlanarIntersectionResult(plane, geometry3Ds);
        }

        /// <summary>
        /// The point where the line meets the plane; nothing when they are parallel.
        /// </summary>
        public static PlanarIntersectionResult PlanarIntersectionResult(Plane plane, Line3D line3D, double tolerance = Core.Tolerance.Micrometre)
        {
            if (plane == null || line3D == null)
                return null;

            List<ISAMGeometry3D> geometry3Ds = new List<ISAMGeometry3D>();
            double denominator = plane.Normal.DotProduct(line3D.Direction);
            if (System.Math.Abs(denominator) > tolerance)
                geometry3Ds.Add(line3D.Origin.GetMoved(line3D.Direction * (-plane.SignedDistance(line3D.Origin) / denominator)));

            return new PlanarIntersectionResult(plane, geometry3Ds);
        }
    }
}
