// Stand-in for SAM.Geometry.Spatial.Query.Section and PlanarIntersectionResult (SAM, which no registry serves).
using SAM.Geometry.Planar;
using System.Collections.Generic;
using System.Linq;

namespace SAM.Geometry.Spatial
{
    public static partial class Query
    {
        /// <summary>
        /// Faces where the plane cuts the shell, in that plane: the cut segments of all faces are joined into closed
        /// loops (ends within tolerance_Snap) and each loop becomes a face of its own, so the loops around holes come
        /// back as faces too unless includeInternalEdges is false, which keeps only the loops inside an even number of
        /// others. Faces within tolerance_Angle of parallel to the plane are not cut.
        /// </summary>
        public static List<Face3D> Section(this Shell shell, Plane plane, bool includeInternalEdges = true, double tolerance_Angle = 0.0349066, double tolerance_Distance = Core.Tolerance.Micrometre, double tolerance_Snap = 0.001)
        {
            if (shell == null || plane == null)
                return null;

            List<Segment2D> segment2Ds = shell.Face3Ds.SelectMany(x => IntersectionSegment2Ds(plane, x, tolerance_Angle, tolerance_Distance)).ToList();

            List<Polygon2D> polygon2Ds = Planar.Query.Loops(segment2Ds, tolerance_Snap).ConvertAll(x => new Polygon2D(x)).FindAll(x => x.GetArea() > tolerance_Distance * tolerance_Distance);
            if (!includeInternalEdges)
                polygon2Ds = polygon2Ds.FindAll(x => polygon2Ds.Count(y => y != x && y.Inside(x.GetPoints()[0], tolerance_Distance)) % 2 == 0);

            return polygon2Ds.ConvertAll(x => new Face3D(new Plane(plane), x, null));
        }

        /// <summary>
        /// Segments where the plane cuts the face, in the plane's 2D coordinates.
        /// </summary>
        public static PlanarIntersectionResult PlanarIntersectionResult(this Plane plane, Face3D face3D, double tolerance = Core.Tolerance.Micrometre)
        {
            if (plane == null || face3D == null)
                return null;

            return new PlanarIntersectionResult(plane, IntersectionSegment2Ds(plane, face3D, tolerance, tolerance).ConvertAll(x => (ISAMGeometry3D)new Segment3D(plane.Convert(x[0]), plane.Convert(x[1]))));
        }

        /// <summary>
        /// Crossings of the face's edges with the plane, ordered along the cut line and paired into the segments that
        /// lie inside the face (points within tolerance_Distance of the plane count as on it, on its positive side).
        /// </summary>
        private static List<Segment2D> IntersectionSegment2Ds(Plane plane, Face3D face3D, double tolerance_Angle, double tolerance_Distance)
        {
            List<Segment2D> result = new List<Segment2D>();

            Vector3D direction = plane.Normal.CrossProduct(face3D.GetPlane().Normal);
            if (direction.Length <= System.Math.Sin(tolerance_Angle))
                return result;

            List<Point3D> point3Ds = new List<Point3D>();
            foreach (Polygon3D polygon3D in face3D.GetEdge3Ds())
            {
                List<Point3D> point3Ds_Edge = polygon3D.GetPoints();
                List<double> distances = point3Ds_Edge.ConvertAll(x => plane.SignedDistance(x)).ConvertAll(x => System.Math.Abs(x) <= tolerance_Distance ? 0 : x);
                for (int i = 0; i < point3Ds_Edge.Count; i++)
                {
                    int j = (i + 1) % point3Ds_Edge.Count;
                    if ((distances[i] >= 0) != (distances[j] >= 0))
                        point3Ds.Add((Point3D)point3Ds_Edge[i].GetMoved(new Vector3D(point3Ds_Edge[i], point3Ds_Edge[j]) * (distances[i] / (distances[i] - distances[j]))));
                }
            }

            point3Ds = point3Ds.OrderBy(x => direction.DotProduct(new Vector3D(plane.Origin, x))).ToList();
            for (int i = 0; i + 1 < point3Ds.Count; i += 2)
            {
                Segment2D segment2D = new Segment2D(plane.Convert(point3Ds[i]), plane.Convert(point3Ds[i + 1]));
                if (segment2D.GetLength() > tolerance_Distance)
                    result.Add(segment2D);
            }

            return result;
        }
    }
}
