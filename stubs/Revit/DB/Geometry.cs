// Stand-in for the Revit API geometry (Autodesk.Revit.DB.GeometryElement, Solid, PlanarFace, ...): every solid is a
// profile polygon (with holes) extruded along a vector, or the faces left by a boolean operation.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public abstract class GeometryObject
    {
    }

    public class GeometryElement : GeometryObject, IEnumerable<GeometryObject>
    {
        private readonly List<GeometryObject> geometryObjects;

        internal GeometryElement(IEnumerable<GeometryObject> geometryObjects)
        {
            this.geometryObjects = geometryObjects.ToList();
        }

        public IEnumerator<GeometryObject> GetEnumerator() => geometryObjects.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>
    /// Nested geometry placed by a transform. The stand-in returns model geometry directly, so this only appears in
    /// geometry the callers build.
    /// </summary>
    public class GeometryInstance : GeometryObject
    {
        private readonly GeometryElement geometryElement;

        public GeometryInstance(GeometryElement geometryElement, Transform transform)
        {
            this.geometryElement = geometryElement;
            Transform = transform;
        }

        public Transform Transform { get; }

        public GeometryElement GetInstanceGeometry(Transform transform)
        {
            return new GeometryElement(geometryElement.OfType<Solid>().Select(x => x.Transformed(transform)));
        }
    }

    public enum ViewDetailLevel
    {
        Undefined,
        Coarse,
        Medium,
        Fine
    }

    public class Options
    {
        public bool ComputeReferences { get; set; }

        public ViewDetailLevel DetailLevel { get; set; }

        public bool IncludeNonVisibleObjects { get; set; }
    }

    public class FaceArray : IEnumerable<Face>
    {
        private readonly List<Face> faces;

        internal FaceArray(IEnumerable<Face> faces)
        {
            this.faces = faces.ToList();
        }

        public IEnumerator<Face> GetEnumerator() => faces.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public abstract class Face : GeometryObject
    {
        public Reference Reference { get; internal set; }

        public abstract double Area { get; }

        public abstract IList<CurveLoop> GetEdgesAsCurveLoops();
    }

    /// <summary>
    /// A planar face: its first loop is the outer boundary, the others are holes.
    /// </summary>
    public class PlanarFace : Face
    {
        internal PlanarFace(List<List<XYZ>> loops)
        {
            Loops = loops;
            FaceNormal = GeometryUtils.Normal(loops[0]);
        }

        internal List<List<XYZ>> Loops { get; }

        public XYZ FaceNormal { get; }

        public XYZ Origin => Loops[0][0];

        public override double Area => Loops.Sum(x => GeometryUtils.Area(x));

        public override IList<CurveLoop> GetEdgesAsCurveLoops() => Loops.ConvertAll(x => new CurveLoop(x));

        internal PlanarFace Transformed(Transform transform) => new PlanarFace(Loops.ConvertAll(x => x.ConvertAll(transform.OfPoint)));

        /// <summary>
        /// Inside the outer loop and outside the holes, farther than the tolerance from every edge.
        /// </summary>
        internal bool ContainsStrictly(XYZ point, double tolerance)
        {
            if (!GeometryUtils.Inside(Loops[0], FaceNormal, point, tolerance))
            {
                return false;
            }

            for (int i = 1; i < Loops.Count; i++)
            {
                if (GeometryUtils.Inside(Loops[i], FaceNormal, point, -tolerance))
                {
                    return false;
                }
            }

            return true;
        }
    }

    public class Solid : GeometryObject
    {
        private readonly List<PlanarFace> faces;

        internal Solid(List<PlanarFace> faces, List<List<XYZ>> profileLoops = null, XYZ extrusion = null)
        {
            this.faces = faces;
            ProfileLoops = profileLoops;
            Extrusion = extrusion;
        }

        /// <summary>
        /// The profile loops (the first is the outer one) when the solid is an extrusion, else null.
        /// </summary>
        internal List<List<XYZ>> ProfileLoops { get; }

        internal XYZ Extrusion { get; }

        internal List<PlanarFace> PlanarFaces => faces;

        public FaceArray Faces => new FaceArray(faces);

        public double Volume => ProfileLoops == null ? 0 : Math.Abs(ProfileLoops.Sum(x => GeometryUtils.Area(x)) * GeometryUtils.Normal(ProfileLoops[0]).DotProduct(Extrusion));

        internal double SurfaceArea => faces.Sum(x => x.Area);

        internal IEnumerable<XYZ> Vertices => faces.SelectMany(x => x.Loops).SelectMany(x => x);

        /// <summary>
        /// The profile loops extruded along the vector. Loops are turned so that the outer one winds counter-clockwise
        /// about the extrusion and holes wind the other way; face normals then point outwards.
        /// </summary>
        internal static Solid Create(List<List<XYZ>> loops, XYZ extrusion)
        {
            List<List<XYZ>> profileLoops = new List<List<XYZ>>();
            for (int i = 0; i < loops.Count; i++)
            {
                List<XYZ> loop = new List<XYZ>(loops[i]);
                bool counterClockwise = GeometryUtils.NewellVector(loop).DotProduct(extrusion) > 0;
                if (counterClockwise != (i == 0))
                {
                    loop.Reverse();
                }

                profileLoops.Add(loop);
            }

            List<PlanarFace> faces = new List<PlanarFace>();
            faces.Add(new PlanarFace(profileLoops.ConvertAll(x => Enumerable.Reverse(x).ToList())));
            faces.Add(new PlanarFace(profileLoops.ConvertAll(x => x.ConvertAll(y => y + extrusion))));
            foreach (List<XYZ> loop in profileLoops)
            {
                for (int i = 0; i < loop.Count; i++)
                {
                    XYZ point_1 = loop[i];
                    XYZ point_2 = loop[(i + 1) % loop.Count];
                    faces.Add(new PlanarFace(new List<List<XYZ>>() { new List<XYZ>() { point_1, point_2, point_2 + extrusion, point_1 + extrusion } }));
                }
            }

            return new Solid(faces, profileLoops, extrusion);
        }

        internal Solid Transformed(Transform transform)
        {
            if (ProfileLoops != null)
            {
                return Create(ProfileLoops.ConvertAll(x => x.ConvertAll(transform.OfPoint)), transform.OfVector(Extrusion));
            }

            return new Solid(faces.ConvertAll(x => x.Transformed(transform)));
        }

        /// <summary>
        /// Strictly inside an extruded solid (farther than the tolerance from its boundary).
        /// </summary>
        internal bool ContainsStrictly(XYZ point, double tolerance)
        {
            if (ProfileLoops == null)
            {
                return false;
            }

            XYZ normal = GeometryUtils.Normal(ProfileLoops[0]);
            double height = Extrusion.DotProduct(normal);
            double parameter = (point - ProfileLoops[0][0]).DotProduct(normal) / height;
            if (parameter * Math.Abs(height) <= tolerance || (1 - parameter) * Math.Abs(height) <= tolerance)
            {
                return false;
            }

            XYZ point_Profile = point - Extrusion * parameter;
            return new PlanarFace(ProfileLoops).ContainsStrictly(point_Profile, tolerance);
        }

        /// <summary>
        /// The closed polygon where the side edges of an extruded solid cross the plane, or null when some side edge
        /// misses it.
        /// </summary>
        internal List<XYZ> Section(XYZ origin, XYZ normal)
        {
            if (ProfileLoops == null || Math.Abs(Extrusion.DotProduct(normal)) < 1e-9)
            {
                return null;
            }

            List<XYZ> result = new List<XYZ>();
            foreach (XYZ point in ProfileLoops[0])
            {
                double parameter = (origin - point).DotProduct(normal) / Extrusion.DotProduct(normal);
                if (parameter < -1e-9 || parameter > 1 + 1e-9)
                {
                    return null;
                }

                result.Add(point + Extrusion * parameter);
            }

            return result;
        }
    }

    public class BoundingBoxXYZ
    {
        public XYZ Min { get; set; }

        public XYZ Max { get; set; }
    }

    public class Outline
    {
        public Outline(XYZ minimumPoint, XYZ maximumPoint)
        {
            MinimumPoint = minimumPoint;
            MaximumPoint = maximumPoint;
        }

        public XYZ MinimumPoint { get; set; }

        public XYZ MaximumPoint { get; set; }
    }

    public enum BooleanOperationsType
    {
        Union,
        Difference,
        Intersect
    }

    public static class BooleanOperationsUtils
    {
        /// <summary>
        /// Difference only, for a cutting extrusion that passes through faces of the other solid: each face the
        /// cutter's section lies inside gets that section as a hole; the hole's side walls are not built.
        /// </summary>
        public static Solid ExecuteBooleanOperation(Solid solid0, Solid solid1, BooleanOperationsType booleanType)
        {
            if (booleanType == BooleanOperationsType.Intersect)
            {
                // The common part, as the faces where solid1 passes through solid0's faces.
                List<PlanarFace> caps = new List<PlanarFace>();
                foreach (PlanarFace face in solid0.PlanarFaces)
                {
                    List<XYZ> section = solid1.Section(face.Origin, face.FaceNormal);
                    if (section != null && section.TrueForAll(x => face.ContainsStrictly(x, 0)))
                    {
                        if (GeometryUtils.NewellVector(section).DotProduct(face.FaceNormal) < 0)
                        {
                            section.Reverse();
                        }

                        caps.Add(new PlanarFace(new List<List<XYZ>>() { section }));
                    }
                }

                return new Solid(caps);
            }

            if (booleanType != BooleanOperationsType.Difference)
            {
                throw new NotSupportedException("The Revit stand-in computes only differences and intersections.");
            }

            List<PlanarFace> faces = new List<PlanarFace>();
            foreach (PlanarFace face in solid0.PlanarFaces)
            {
                List<XYZ> section = solid1.Section(face.Origin, face.FaceNormal);
                if (section == null || !section.TrueForAll(x => face.ContainsStrictly(x, 0)))
                {
                    faces.Add(face);
                    continue;
                }

                List<List<XYZ>> loops = new List<List<XYZ>>(face.Loops);
                if (GeometryUtils.NewellVector(section).DotProduct(face.FaceNormal) > 0)
                {
                    section.Reverse();
                }

                loops.Add(section);
                faces.Add(new PlanarFace(loops) { Reference = face.Reference });
            }

            return new Solid(faces);
        }
    }

    public enum ShellLayerType
    {
        Interior,
        Exterior
    }

    public static class HostObjectUtils
    {
        /// <summary>
        /// The upward faces of a floor, roof or ceiling.
        /// </summary>
        public static IList<Reference> GetTopFaces(HostObject hostObject)
        {
            if (hostObject is Wall)
            {
                throw new ArgumentException("The element is a wall.");
            }

            return Faces(hostObject, XYZ.BasisZ);
        }

        /// <summary>
        /// The side faces of a wall on the given side; the exterior side is the wall's Orientation.
        /// </summary>
        public static IList<Reference> GetSideFaces(HostObject hostObject, ShellLayerType shellLayerType)
        {
            Wall wall = hostObject as Wall;
            if (wall == null)
            {
                throw new ArgumentException("The element is not a wall.");
            }

            return Faces(hostObject, shellLayerType == ShellLayerType.Exterior ? wall.Orientation : -wall.Orientation);
        }

        private static IList<Reference> Faces(HostObject hostObject, XYZ direction)
        {
            Solid solid = hostObject.GetSolid();
            if (solid == null)
            {
                return new List<Reference>();
            }

            return solid.PlanarFaces.FindAll(x => x.FaceNormal.DotProduct(direction) > 1e-6).ConvertAll(x => x.Reference);
        }
    }

    /// <summary>
    /// Geometric rules the stand-in's solids and filters are built on.
    /// </summary>
    internal static class GeometryUtils
    {
        internal const double Tolerance = 1e-6;

        /// <summary>
        /// Twice the signed area vector of the polygon (Newell's method).
        /// </summary>
        internal static XYZ NewellVector(IList<XYZ> points)
        {
            double x = 0, y = 0, z = 0;
            for (int i = 0; i < points.Count; i++)
            {
                XYZ point_1 = points[i];
                XYZ point_2 = points[(i + 1) % points.Count];
                x += (point_1.Y - point_2.Y) * (point_1.Z + point_2.Z);
                y += (point_1.Z - point_2.Z) * (point_1.X + point_2.X);
                z += (point_1.X - point_2.X) * (point_1.Y + point_2.Y);
            }

            return new XYZ(x, y, z);
        }

        internal static XYZ Normal(IList<XYZ> points) => NewellVector(points).Normalize();

        internal static double Area(IList<XYZ> points) => NewellVector(points).GetLength() / 2;

        /// <summary>
        /// Point in the polygon's plane (projected along the normal) inside the polygon; with a positive tolerance it
        /// must also be farther than it from every edge, with a negative one points that close to an edge count as
        /// inside.
        /// </summary>
        internal static bool Inside(IList<XYZ> polygon, XYZ normal, XYZ point, double tolerance)
        {
            XYZ axisX = (polygon[1] - polygon[0]).Normalize();
            XYZ axisY = normal.CrossProduct(axisX);
            Func<XYZ, double> u = x => (x - polygon[0]).DotProduct(axisX);
            Func<XYZ, double> v = x => (x - polygon[0]).DotProduct(axisY);

            double pointU = u(point);
            double pointV = v(point);
            bool inside = false;
            double distance = double.MaxValue;
            for (int i = 0; i < polygon.Count; i++)
            {
                double u1 = u(polygon[i]), v1 = v(polygon[i]);
                double u2 = u(polygon[(i + 1) % polygon.Count]), v2 = v(polygon[(i + 1) % polygon.Count]);
                if ((v1 > pointV) != (v2 > pointV) && pointU < (u2 - u1) * (pointV - v1) / (v2 - v1) + u1)
                {
                    inside = !inside;
                }

                double du = u2 - u1, dv = v2 - v1;
                double parameter = Math.Max(0, Math.Min(1, ((pointU - u1) * du + (pointV - v1) * dv) / (du * du + dv * dv)));
                distance = Math.Min(distance, Math.Sqrt(Math.Pow(u1 + parameter * du - pointU, 2) + Math.Pow(v1 + parameter * dv - pointV, 2)));
            }

            if (distance <= Math.Abs(tolerance))
            {
                return tolerance < 0;
            }

            return inside;
        }

        /// <summary>
        /// The segment crosses the face's interior at a point strictly between its ends.
        /// </summary>
        internal static bool Crosses(XYZ start, XYZ end, PlanarFace face)
        {
            XYZ direction = end - start;
            double denominator = direction.DotProduct(face.FaceNormal);
            if (Math.Abs(denominator) < 1e-12)
            {
                return false;
            }

            double parameter = (face.Origin - start).DotProduct(face.FaceNormal) / denominator;
            double length = direction.GetLength();
            if (parameter * length <= Tolerance || (1 - parameter) * length <= Tolerance)
            {
                return false;
            }

            return face.ContainsStrictly(start + direction * parameter, Tolerance);
        }

        /// <summary>
        /// The interiors of two extruded solids overlap: an edge of one crosses a face of the other, or a vertex or an
        /// inner point of one lies inside the other. Touching does not count.
        /// </summary>
        internal static bool Intersect(Solid solid_1, Solid solid_2)
        {
            if (!Overlap(BoundingBox(solid_1.Vertices), BoundingBox(solid_2.Vertices), -Tolerance))
            {
                return false;
            }

            return Reaches(solid_1, solid_2) || Reaches(solid_2, solid_1);
        }

        private static bool Reaches(Solid solid_1, Solid solid_2)
        {
            List<XYZ> vertices = solid_1.Vertices.ToList();
            if (vertices.Exists(x => solid_2.ContainsStrictly(x, Tolerance)))
            {
                return true;
            }

            // A point just inside the first side face, halfway along the extrusion, catches coincident solids.
            if (solid_1.ProfileLoops != null)
            {
                List<XYZ> loop = solid_1.ProfileLoops[0];
                XYZ inward = solid_1.Extrusion.CrossProduct(loop[1] - loop[0]).Normalize();
                if (solid_2.ContainsStrictly((loop[0] + loop[1]) / 2 + inward * 1e-4 + solid_1.Extrusion / 2, Tolerance))
                {
                    return true;
                }
            }

            foreach (PlanarFace face in solid_1.PlanarFaces)
            {
                foreach (List<XYZ> loop in face.Loops)
                {
                    for (int i = 0; i < loop.Count; i++)
                    {
                        if (solid_2.PlanarFaces.Exists(x => Crosses(loop[i], loop[(i + 1) % loop.Count], x)))
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        internal static BoundingBoxXYZ BoundingBox(IEnumerable<XYZ> points)
        {
            List<XYZ> list = points.ToList();
            if (list.Count == 0)
            {
                return null;
            }

            return new BoundingBoxXYZ()
            {
                Min = new XYZ(list.Min(x => x.X), list.Min(x => x.Y), list.Min(x => x.Z)),
                Max = new XYZ(list.Max(x => x.X), list.Max(x => x.Y), list.Max(x => x.Z))
            };
        }

        /// <summary>
        /// The boxes overlap once grown by the tolerance on every side (a negative one shrinks them).
        /// </summary>
        internal static bool Overlap(BoundingBoxXYZ box_1, BoundingBoxXYZ box_2, double tolerance)
        {
            return box_1.Min.X - tolerance <= box_2.Max.X && box_2.Min.X - tolerance <= box_1.Max.X
                && box_1.Min.Y - tolerance <= box_2.Max.Y && box_2.Min.Y - tolerance <= box_1.Max.Y
                && box_1.Min.Z - tolerance <= box_2.Max.Z && box_2.Min.Z - tolerance <= box_1.Max.Z;
        }

        /// <summary>
        /// The point turned about the axis through origin by angle (right hand rule).
        /// </summary>
        internal static XYZ Rotate(XYZ point, XYZ origin, XYZ axis, double angle)
        {
            XYZ unit = axis.Normalize();
            XYZ vector = point - origin;
            double cos = Math.Cos(angle);
            double sin = Math.Sin(angle);
            return origin + vector * cos + unit.CrossProduct(vector) * sin + unit * (unit.DotProduct(vector) * (1 - cos));
        }
    }
}
