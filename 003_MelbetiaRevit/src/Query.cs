/*
 * Static extension queries that turn Revit elements into SAM geometry and measure it, mostly for
 * linear family instances such as beams, ducts or pipes. Segment3D projects every shell vertex
 * onto an axis taken from the instance location to get the axis segment. ExternalPolygon2Ds cuts
 * the shells with a plane through that segment's midpoint, and MelbetiaExtrusion reduces the
 * resulting outlines to one main section profile. OffsetParameterNames, Intersect and
 * IntersectionSegment3Ds build on these steps. The other members are standalone lookups for
 * connectors, insulation and host thickness in millimetres, parameter bindings and add-in folders.
 * The only shared state is the two unit-conversion factors at the end.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Plumbing;
using Melbetia.Core;
using SAM.Geometry;
using SAM.Geometry.Planar;
using SAM.Geometry.Spatial;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Spatial = SAM.Geometry.Spatial;
using Planar = SAM.Geometry.Planar;

namespace Melbetia.Revit
{
    public static partial class Query
    {
        /// <summary>
        /// Walks a geometry tree depth-first and collects its solids. Geometry instances are
        /// expanded recursively, and every other object that is not a Solid is ignored. A null
        /// input gives null; an input with no solids gives an empty list.
        /// </summary>
        public static List<Solid> Solids(this GeometryElement geometryElement, Transform transform = null)
        {
            if (geometryElement == null)
                return null;

            List<Solid> result = new List<Solid>();

            foreach (GeometryObject geometryObject in geometryElement)
            {
                // An instance holds its own geometry tree, so that tree is requested and searched
                // in place of the instance itself.
                if (geometryObject is GeometryInstance)
                {
                    GeometryInstance geometryInstance = (GeometryInstance)geometryObject;

                    Transform transform_Temp = geometryInstance.Transform;
                    // When a transform is supplied, the instance's own transform is multiplied by
                    // that transform's inverse before the geometry is requested. Solids(Element,
                    // Options) passes a family instance's total transform here.
                    if (transform != null)
                        transform_Temp = transform_Temp.Multiply(transform.Inverse);

                    GeometryElement geometryElement_Temp = geometryInstance.GetInstanceGeometry(transform_Temp);
                    if (geometryElement_Temp == null)
                        continue;

                    // The recursive call passes no transform, so the inverse is applied only to
                    // instances directly under the top-level geometry element.
                    List<Solid> solids = Solids(geometryElement_Temp);
                    if (solids == null || solids.Count == 0)
                        continue;

                    result.AddRange(solids);

                    continue;
                }

                // Solids that sit directly in the top-level element are added as they come, and
                // the supplied transform is not applied to them.
                if (geometryObject is Solid)
                    result.Add((Solid)geometryObject);
            }

            return result;
        }

        /// <summary>
        /// Gets the element geometry with the given options and collects its solids. For a
        /// FamilyInstance it also passes the instance's total transform, so that the top-level
        /// instance geometry is requested with that transform divided out.
        /// </summary>
        public static List<Solid> Solids(this Element element, Options options)
        {
            GeometryElement geometryElement = element.get_Geometry(options);

            Transform transform = null;
            if (element is FamilyInstance)
                transform = ((FamilyInstance)element).GetTotalTransform();

            return Solids(geometryElement, transform);
        }

        /// <summary>
        /// Returns the first connector of the given type whose origin lies within tolerance of the
        /// point. The point must be in Revit internal units, while the tolerance is given in
        /// metres. Null is returned when nothing matches or when an input is null.
        /// </summary>
        public static Connector Connector(this ConnectorManager connectorManager, XYZ xYZ, ConnectorType connectorType = ConnectorType.End, double tolerance = 0.001)
        {
            if (connectorManager == null || xYZ == null)
                return null;

            ConnectorSet connectorSet = connectorManager.Connectors;
            if (connectorSet == null)
                return null;

            double tolerance_Internal = tolerance;
            // Converts the tolerance from metres to internal feet, because connector origins are
            // in internal units. For example, 0.001 m becomes about 0.00328 ft.
            tolerance_Internal = UnitUtils.ConvertToInternalUnits(tolerance_Internal, UnitTypeId.Meters);

            foreach (Connector connector in connectorSet)
            {
                if (connector.ConnectorType != connectorType)
                    continue;

                XYZ xYZ_Connector = connector.Origin;

                if (xYZ_Connector.DistanceTo(xYZ) > tolerance_Internal)
                    continue;

                // The search stops at the first connector within range, so when several connectors
                // share a location, the one returned depends on the order of the connector set.
                return connector;
            }

            return null;
        }

        /// <summary>
        /// Finds the connector managers of the elements physically connected to this manager's
        /// owner, by following every reference of every connector. Each neighbouring element
        /// appears once, in the order it is first met. The result is an empty list when nothing is
        /// connected.
        /// </summary>
        public static List<ConnectorManager> ConnectorManagers(this ConnectorManager connectorManager)
        {
            if (connectorManager == null)
                return null;

            Element element = connectorManager.Owner;

            List<ConnectorManager> result = new List<ConnectorManager>();
            foreach (Connector connector in connectorManager.Connectors)
            {
                foreach (Connector connector_Ref in connector.AllRefs)
                {
                    // References that point back to the owner itself are skipped.
                    if (connector_Ref.Owner.Id == element.Id)
                        continue;

                    // System elements are also referenced by connectors, but they are not physical
                    // neighbours, so they are skipped.
                    if (connector_Ref.Owner is MEPSystem)
                        continue;

                    // Insulation and lining elements ride on their host and are not counted as
                    // connected elements.
                    if (connector_Ref.Owner is InsulationLiningBase)
                        continue;

                    // Removes duplicates by owner element id, because two connectors of this
                    // element can reach the same neighbour.
                    if (result.Find(x => x.Owner.Id == connector_Ref.ConnectorManager.Owner.Id) != null)
                        continue;

                    result.Add(connector_Ref.ConnectorManager);
                }
            }

            return result;
        }

        /// <summary>
        /// Builds the path of a "Data" folder next to the assembly file. It returns null when the
        /// assembly has no location on disk, which can happen for assemblies loaded from memory.
        /// The folder's existence is not checked.
        /// </summary>
        public static string DataDirectory(System.Reflection.Assembly assembly)
        {
            if (assembly == null)
                return null;

            string path = assembly.Location;
            if (string.IsNullOrWhiteSpace(path))
                return null;

            string directory = System.IO.Path.GetDirectoryName(path);
            if (string.IsNullOrWhiteSpace(directory))
                return null;

            return System.IO.Path.Combine(directory, "Data");
        }

        /// <summary>
        /// Returns the smallest distance between the plane and the outer edges of the shell's
        /// faces. It returns 0 as soon as any edge segment crosses the plane within tolerance. It
        /// returns NaN for null input, a shell without faces, or faces whose outer edges cannot be
        /// split into segments. Holes in the faces are not considered.
        /// </summary>
        public static double Distance(this SAM.Geometry.Spatial.Plane plane, Shell shell, double tolerance = 1e-6)
        {
            if (plane == null || shell == null)
                return double.NaN;

            List<Face3D> face3Ds = shell.Face3Ds;
            if (face3Ds == null || face3Ds.Count == 0)
                return double.NaN;

            double result = double.MaxValue;

            foreach(Face3D face3D in face3Ds)
            {
                IClosedPlanar3D closedPlanar3D = face3D?.GetExternalEdge3D();
                if (closedPlanar3D == null)
                    continue;

                // Only outer edges that can be split into straight segments take part in the
                // measurement; curved edges of other kinds are skipped.
                if (!(closedPlanar3D is ISegmentable3D))
                    continue;

                List<Segment3D> segment3Ds = ((ISegmentable3D)closedPlanar3D).GetSegments();
                if (segment3Ds == null || segment3Ds.Count == 0)
                    continue;

                foreach (Segment3D segment3D in segment3Ds)
                {
                    PlanarIntersectionResult planarIntersectionResult = Spatial.Create.PlanarIntersectionResult(plane, segment3D, tolerance);
                    // A crossing segment means the plane cuts the shell, so no smaller answer is
                    // possible and the loop ends early.
                    if(planarIntersectionResult != null && planarIntersectionResult.Intersecting)
                        return 0;

                    // A segment that does not cross the plane lies on one side of it, and distance
                    // varies linearly along the segment, so its nearest point is one of its two
                    // endpoints.
                    double distance = Math.Min(plane.Distance(segment3D.GetStart()), plane.Distance(segment3D.GetEnd()));
                    if (distance < result)
                        result = distance;
                }
            }

            // If MaxValue is still set here, no segment was measured, and NaN reports that.
            if (result == double.MaxValue)
                return double.NaN;

            return result;
        }

        /// <summary>
        /// Takes the minimum of the single-shell Distance over all shells. Shells that return NaN
        /// are ignored. The result is NaN only when no shell can be measured. Note that Count()
        /// enumerates the sequence once before the loop enumerates it again.
        /// </summary>
        public static double Distance(this SAM.Geometry.Spatial.Plane plane, IEnumerable<Shell> shells, double tolerance = 1e-6)
        {
            if (plane == null || shells == null || shells.Count() == 0)
                return double.NaN;

            double result = double.MaxValue;

            foreach (Shell shell in shells)
            {
                double distance = Distance(plane, shell, tolerance);
                if (double.IsNaN(distance))
                    continue;

                if (distance < result)
                    result = distance;
            }

            if (result == double.MaxValue)
                return double.NaN;

            return result;
        }

        /// <summary>
        /// Builds an extrusion from a family instance: one main section polygon in the plane across
        /// the instance axis, the axis length as depth, and the holes that fall inside the main
        /// polygon. It returns null when no section or axis can be found.
        /// </summary>
        public static MelbetiaExtrusion MelbetiaExtrusion(this FamilyInstance familyInstance)
        {
            List<Polygon2D> polygon2Ds = ExternalPolygon2Ds(familyInstance, out SAM.Geometry.Spatial.Plane plane, out Segment3D segment3D, out List<Polygon2D> internalPolygon2Ds);
            if (polygon2Ds == null || polygon2Ds.Count == 0 || segment3D == null || plane == null)
                return null;

            // Sectioning can produce several touching or overlapping outlines, for example one per
            // solid. Uniting them first tries to merge these into a single profile.
            if (polygon2Ds.Count > 1)
            {
                polygon2Ds = Planar.Query.Union(polygon2Ds);
                if (polygon2Ds.Count > 1)
                {
                    // Outlines still separated by a tiny gap are first grown by this offset and
                    // united, then shrunk back by the same amount. Gaps narrower than about twice
                    // the offset close this way, and the overall size stays roughly the same.
                    double offset = 0.001;

                    List<Polygon2D> polygon2Ds_Offset = new List<Polygon2D>();
                    foreach (Polygon2D polygon2D in polygon2Ds)
                    {
                        List<Polygon2D> polygon2Ds_Temp = Planar.Query.Offset(polygon2D, offset);
                        if (polygon2Ds_Temp == null || polygon2Ds_Temp.Count == 0)
                            polygon2Ds_Temp = new List<Polygon2D>() { polygon2D };
                        polygon2Ds_Offset.AddRange(polygon2Ds_Temp);
                    }

                    // Uniting the grown outlines is what joins neighbours whose gap the offset has
                    // closed.
                    polygon2Ds_Offset = Planar.Query.Union(polygon2Ds_Offset);

                    polygon2Ds = new List<Polygon2D>();
                    foreach (Polygon2D polygon2D in polygon2Ds_Offset)
                    {
                        // When an offset yields nothing, the unshifted polygon is kept, so no
                        // outline is lost in either direction.
                        List<Polygon2D> polygon2Ds_Temp = Planar.Query.Offset(polygon2D, -offset);
                        if (polygon2Ds_Temp == null || polygon2Ds_Temp.Count == 0)
                            polygon2Ds_Temp = new List<Polygon2D>() { polygon2D };
                        polygon2Ds.AddRange(polygon2Ds_Temp);
                    }
                }
            }

            // When several separate outlines remain, the one with the largest area is chosen as
            // the main profile. For example, outlines of area 0.5 and 0.02 keep the first.
            if(polygon2Ds.Count > 1)
                polygon2Ds.Sort((x, y) => y.GetArea().CompareTo(x.GetArea()));

            Polygon2D polygon2D_Main = polygon2Ds[0];

            // Holes that lie outside the chosen main polygon belong to a discarded outline and are
            // dropped.
            internalPolygon2Ds = internalPolygon2Ds?.FindAll(x => polygon2D_Main.Inside(x));

            // The extrusion depth is the full length of the axis segment, which Segment3D takes
            // from the extent of the instance's geometry along its axis.
            return new MelbetiaExtrusion(polygon2D_Main, plane, segment3D.GetLength(), internalPolygon2Ds);
        }

        /// <summary>
        /// Cuts the instance's shells with a plane through the midpoint of its axis, with the axis
        /// as the plane normal. It returns the outer polygons of the cut in that plane's 2D
        /// coordinates. All three out values stay null when the instance or its axis is missing.
        /// </summary>
        public static List<Polygon2D> ExternalPolygon2Ds(this FamilyInstance familyInstance, out SAM.Geometry.Spatial.Plane plane, out Segment3D segment3D, out List<Polygon2D> internalPolygon2Ds)
        {
            plane = null;
            segment3D = null;
            internalPolygon2Ds = null;

            if (familyInstance == null)
                return null;

            segment3D = Segment3D(familyInstance, out List<Shell> shells);
            if (segment3D == null)
                return null;

            // The section plane passes through the axis midpoint, so it cuts the member where its
            // profile is most likely fully formed, away from end cuts.
            Point3D point3D = segment3D[0].Mid(segment3D[1]);
            plane = new SAM.Geometry.Spatial.Plane(point3D, segment3D.Direction);

            List<ISegmentable2D> iSegmentable2Ds = new List<ISegmentable2D>();

            // The lambda below converts 3D faces into 2D using this copy of the plane; the plane
            // that is passed out is not used for that conversion.
            SAM.Geometry.Spatial.Plane plane_Temp = new SAM.Geometry.Spatial.Plane(plane);
            foreach (Shell shell in shells)
            {
                // Section may return no faces for a shell the plane does not cut. Such shells add
                // nothing.
                List<Face3D> face3Ds = Spatial.Query.Section(shell, plane, true);
                if (face3Ds == null || face3Ds.Count == 0)
                    continue;

                List<Face2D> face2Ds = face3Ds.ConvertAll(x => Spatial.Query.Convert(plane_Temp, x));
                iSegmentable2Ds.AddRange(face2Ds.ConvertAll(x => x.ExternalEdge2D as ISegmentable2D));
            }

            // Outer polygons are built from the outer edges of all section faces together, so
            // faces from different shells can merge into one polygon.
            List<Polygon2D> result = Planar.Query.ExternalPolygon2Ds(iSegmentable2Ds);

            List<ISegmentable2D> internalSegment2Ds = new List<ISegmentable2D>();

            foreach (ISegmentable2D segmentable2D in iSegmentable2Ds)
            {
                List<Segment2D> segment2Ds = segmentable2D?.GetSegments();
                if (segment2Ds == null || segment2Ds.Count == 0)
                    continue;

                foreach (Segment2D segment2D in segment2Ds)
                {
                    // A segment counts as internal when both of its endpoints are inside an outer
                    // polygon and it does not intersect that polygon's boundary. Internal segments
                    // are the edges of holes or of shapes nested inside the profile.
                    if (result.Find(x => x.Inside(segment2D[0]) && x.Inside(segment2D[1]) && !Planar.Query.Intersect(x, segment2D)) != null)
                        internalSegment2Ds.Add(segment2D);
                }

                internalPolygon2Ds = Planar.Query.ExternalPolygon2Ds(internalSegment2Ds);
            }

            return result;
        }

        /// <summary>
        /// Resolves a reference to a planar face of an element and converts it to SAM faces. It
        /// returns null when the element is missing or when the referenced geometry is not a
        /// PlanarFace, for example a cylindrical face.
        /// </summary>
        public static List<Face3D> Face3Ds(this Document document, Reference reference)
        {
            if (document == null || reference == null)
                return null;

            Element element = document.GetElement(reference);
            if (element == null)
                return null;

            PlanarFace planarFace = element.GetGeometryObjectFromReference(reference) as PlanarFace;
            if (planarFace == null)
                return null;

            List<Face3D> result = Melbetia.Revit.Convert.ToSAM(planarFace);

            return result;
        }

        /// <summary>
        /// Finds a built-in parameter group by its user-visible label. The match is exact and
        /// case-sensitive. It returns null when no group has that label or when the name is null.
        /// </summary>
        public static ForgeTypeId GroupTypeId(string groupName)
        {
            if (groupName == null)
                return null;

            IList<ForgeTypeId> forgeTypeIds = ParameterUtils.GetAllBuiltInGroups();
            foreach (ForgeTypeId forgeTypeId in forgeTypeIds)
            {
                if (LabelUtils.GetLabelForGroup(forgeTypeId) == groupName)
                    return forgeTypeId;
            }

            return null;
        }

        /// <summary>
        /// Returns the total thickness, in millimetres, of all insulation elements attached to the
        /// pipe. It returns 0 when the pipe has no insulation and NaN when the pipe is null or no
        /// longer valid. For example, two layers of 25 mm each give 50.
        /// </summary>
        public static double InsulationThickness(this Pipe pipe)
        {
            if (pipe == null || !pipe.IsValidObject)
                return double.NaN;

            Document document = pipe.Document;

            IEnumerable<ElementId> elementIds = InsulationLiningBase.GetInsulationIds(document, pipe.Id);

            // "No insulation" is a valid answer of zero thickness, which is why this case returns
            // 0 and not NaN.
            if (elementIds == null || elementIds.Count() == 0)
            {
                return 0;
            }

            double result = 0;

            foreach (ElementId elementId in elementIds)
            {
                InsulationLiningBase insulationLiningBase = document.GetElement(elementId) as InsulationLiningBase;
                if (insulationLiningBase == null)
                    continue;

                result += insulationLiningBase.Thickness;
            }

            // The sum is kept in internal feet and converted to millimetres once, at the end.
            result = UnitUtils.ConvertFromInternalUnits(result, UnitTypeId.Millimeters);

            return result;
        }

        /// <summary>
        /// Checks whether the given faces cut into the instance's near-rectangular cross-section.
        /// The instance is sectioned with a plane through its bounding-box centre, and the faces
        /// are intersected with that same plane. Rays from the centre of the section outline are
        /// then checked against both.
        /// </summary>
        public static bool Intersect(this FamilyInstance familyInstance, IEnumerable<Face3D> face3Ds, Vector3D normal = null)
        {
            List<Shell> shells = Convert.ToSAM_Geometries<Shell>(familyInstance, false);
            if (shells == null || shells.Count == 0)
                return false;

            BoundingBox3D boundingBox3D = new BoundingBox3D(shells.ConvertAll(x => x.GetBoundingBox()));

            SAM.Geometry.Spatial.Plane plane = null;
            // Without a normal, point-based instances are cut horizontally, with the world Z axis
            // as normal. Curve-based instances are cut across their curve, along the direction
            // from the curve's end point to its start point.
            if (normal == null)
            {
                if (familyInstance.Location is LocationPoint)
                {
                    plane = new SAM.Geometry.Spatial.Plane(boundingBox3D.GetCentroid(), Vector3D.WorldZ);
                }
                else if (familyInstance.Location is LocationCurve)
                {
                    Autodesk.Revit.DB.Curve curve_Revit = (familyInstance.Location as LocationCurve).Curve;
                    plane = new SAM.Geometry.Spatial.Plane(boundingBox3D.GetCentroid(), new Vector3D(Convert.ToSAM(curve_Revit.GetEndPoint(1)), Convert.ToSAM(curve_Revit.GetEndPoint(0))));
                }
            }
            else
            {
                plane = new SAM.Geometry.Spatial.Plane(boundingBox3D.GetCentroid(), normal);
            }

            List<ISegmentable2D> iSegmentable2Ds = new List<ISegmentable2D>();
            foreach (Shell shell in shells)
            {
                List<Face3D> face3Ds_Temp = Spatial.Query.Section(shell, plane, true);
                if (face3Ds_Temp == null || face3Ds_Temp.Count == 0)
                    continue;

                List<Face2D> face2Ds = face3Ds_Temp.ConvertAll(x => Spatial.Query.Convert(plane, x));
                if (face2Ds == null || face2Ds.Count == 0)
                    continue;

                foreach (Face2D face2D in face2Ds)
                {
                    IClosed2D closed2D = face2D?.ExternalEdge2D;
                    if (closed2D == null)
                        continue;

                    ISegmentable2D iSegmentable2D = closed2D as ISegmentable2D;

                    // Compares the area of the section outline with the area of the rectangle
                    // built from its segments.
                    double area = Planar.Create.Rectangle2D(((ISegmentable2D)iSegmentable2D).GetSegments()).GetArea();
                    double area_Temp = face2D.ExternalEdge2D.GetArea();

                    if (double.IsNaN(area) || double.IsNaN(area_Temp) || area <= 0 || area_Temp <= 0)
                        continue;

                    // Only outlines filling more than 95% of that rectangle are kept, which leaves
                    // near-rectangular sections. For example, a circle inside its square fills
                    // about 0.785 of it and is rejected; a plain rectangle fills 1 and is kept.
                    if (area_Temp / area <= 0.95)
                        continue;

                    iSegmentable2Ds.Add(iSegmentable2D);
                }
            }

            // One rectangle is built around all kept outlines. Without any kept outline there is
            // nothing to test, and the method returns false.
            Rectangle2D rectangle2D = Planar.Create.Rectangle2D(iSegmentable2Ds);
            if (rectangle2D == null)
                return false;

            List<Segment2D> segment2Ds_Intersection = new List<Segment2D>();
            // Each given face is cut with the same plane. Its trace is a set of 2D segments in the
            // plane's coordinates, so these segments and the section outlines can be compared
            // directly.
            foreach (Face3D face3D in face3Ds)
            {
                PlanarIntersectionResult planarIntersectionResult = Spatial.Query.PlanarIntersectionResult(plane, face3D);
                if (planarIntersectionResult == null || !planarIntersectionResult.Intersecting)
                    continue;

                List<Segment2D> segment2Ds_Face = planarIntersectionResult.GetGeometry2Ds<Segment2D>();
                if (segment2Ds_Face == null || segment2Ds_Face.Count == 0)
                    continue;

                segment2Ds_Intersection.AddRange(segment2Ds_Face);
            }

            if (segment2Ds_Intersection == null || segment2Ds_Intersection.Count == 0)
                return false;

            // Turns the four sides of the rectangle into four rays, running from its centroid to
            // the midpoint of each side.
            Point2D point2D = rectangle2D.GetCentroid();
            List<Segment2D> segment2Ds = rectangle2D.GetSegments();
            for (int i = 0; i < segment2Ds.Count; i++)
            {
                segment2Ds[i] = new Segment2D(point2D, segment2Ds[i].Mid());
            }

            foreach (Segment2D segment2D in segment2Ds)
            {
                // Looks for where the ray from the centroid, in this direction, meets the traces
                // of the faces.
                Dictionary<Point2D, Segment2D> dictionary = Planar.Query.IntersectionDictionary(segment2D[0], segment2D.Direction, segment2Ds_Intersection.Cast<ISegmentable2D>());
                if (dictionary == null || dictionary.Count == 0)
                    continue;

                // The last key the dictionary yields is used as the end point for this direction.
                Point2D point2D_Temp = dictionary.Keys.Last();

                Segment2D segment2D_Temp = new Segment2D(point2D, point2D_Temp);
                // The longer of the two is kept: the segment from the centroid to the face hit, or
                // the segment to the rectangle side. The test segment therefore always reaches at
                // least the edge of the rectangle.
                segment2D_Temp = segment2D_Temp.GetLength() < segment2D.GetLength() ? segment2D : segment2D_Temp;

                // A crossing between the test segment and a kept section outline means the faces
                // reach the instance's profile in this direction, and the method returns true.
                List<Point2D> point2Ds = Planar.Query.Intersections(segment2D_Temp, iSegmentable2Ds);
                if (point2Ds != null && point2Ds.Count != 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Splits the instance's axis segment at the walls and floors it passes through. It returns
        /// only the pieces whose midpoint lies outside all of those hosts. It returns null when the
        /// instance has no document or bounding box, or when no wall or floor intersects it.
        /// </summary>
        public static List<Segment3D> IntersectionSegment3Ds(this FamilyInstance familyInstance, double tolerance = 0.1)
        {
            Document document = familyInstance?.Document;
            if (document == null)
                return null;

            BoundingBoxXYZ boundingBoxXYZ = familyInstance.get_BoundingBox(null);
            if (boundingBoxXYZ == null)
                return null;

            Outline outline = new Outline(boundingBoxXYZ.Min, boundingBoxXYZ.Max);

            // Candidates are walls and floors whose bounding box intersects or lies inside the
            // instance's box within tolerance. The last filter keeps only the elements whose
            // geometry really intersects the instance.
            IList<Element> elements = new FilteredElementCollector(document)
                .WherePasses(new LogicalOrFilter(new List<ElementFilter> { new ElementCategoryFilter(BuiltInCategory.OST_Walls), new ElementCategoryFilter(BuiltInCategory.OST_Floors) }))
                .WherePasses(new LogicalOrFilter(new BoundingBoxIntersectsFilter(outline, tolerance), new BoundingBoxIsInsideFilter(outline, tolerance)))
                .WherePasses(new ElementIntersectsElementFilter(familyInstance))
                .ToElements();

            if (elements == null || elements.Count == 0)
                return null;

            List<Shell> shells_Familty_Instance;
            // The axis runs over the full extent of the instance's geometry, so the pieces cover
            // the whole member from end to end.
            Segment3D segment3D = Segment3D(familyInstance, out shells_Familty_Instance);

            List<Shell> shells_Result = new List<Shell>();
            List<Point3D> point3Ds_Result = new List<Point3D>();

            foreach (Element element in elements)
            {
                List<Shell> shells = Convert.ToSAM_Geometries<Shell>(element, false);
                if (shells == null || shells.Count == 0)
                    continue;

                List<Point3D> point3Ds = new List<Point3D>();
                foreach (Shell shell in shells)
                {
                    // The points where the axis meets each shell of the host are the break points
                    // of the axis.
                    List<Point3D> point3Ds_Temp = shell.IntersectionPoint3Ds(segment3D);
                    if (point3Ds_Temp != null)
                        point3Ds.AddRange(point3Ds_Temp);
                }

                if (point3Ds == null)
                    continue;

                // The host's shells are kept so that each piece can later be tested against them.
                shells_Result.AddRange(shells);

                foreach (Point3D point3D in point3Ds)
                {
                    // Break points closer than tolerance to a point already taken are merged into
                    // it, so that two nearly equal points do not produce a piece of near-zero
                    // length.
                    if (point3Ds_Result.Find(x => x.AlmostEquals(point3D, tolerance)) != null)
                        continue;

                    point3Ds_Result.Add(point3D);
                }
            }

            // The two axis ends are added unless a break point already coincides with them, so the
            // pieces always start and end at the axis ends.
            if (point3Ds_Result.Find(x => x.AlmostEquals(segment3D[0], tolerance)) == null)
                point3Ds_Result.Add(segment3D[0]);

            if (point3Ds_Result.Find(x => x.AlmostEquals(segment3D[1], tolerance)) == null)
                point3Ds_Result.Add(segment3D[1]);

            // Sorting by distance from the start orders the points along the axis, so neighbouring
            // points bound one piece.
            point3Ds_Result.SortByDistance(segment3D[0]);

            List<Segment3D> result = new List<Segment3D>();
            for (int i = 0; i < point3Ds_Result.Count - 1; i++)
            {
                Point3D point3D_1 = point3Ds_Result[i];
                Point3D point3D_2 = point3Ds_Result[i + 1];

                Point3D point2D_Mid = point3D_1.Mid(point3D_2);
                // Pieces whose midpoint lies inside a host shell run through that host and are
                // dropped. For example, an axis from 0 to 10 crossing a wall between 4 and 5 gives
                // the points 0, 4, 5 and 10. Of the pieces 0–4, 4–5 and 5–10, the piece 4–5 is
                // dropped.
                if (shells_Result.Find(x => x.Inside(point2D_Mid, 0.001)) != null)
                    continue;

                result.Add(new Segment3D(point3D_1, point3D_2));
            }

            return result;
        }

        /// <summary>
        /// Finds which of the four offset parameters move the instance's section outline along the
        /// given direction, or along its opposite. Each writable parameter with a zero or empty
        /// value is set to a test value in turn. The section is rebuilt, and the traced distances
        /// from the plane origin to the outline are compared before and after. Set and Regenerate
        /// change the document, so a transaction must be open.
        /// </summary>
        public static List<string> OffsetParameterNames(this FamilyInstance familyInstance, Vector3D vector3D)
        {
            if (familyInstance == null || vector3D == null)
                return null;

            MelbetiaExtrusion melbetiaExtrusion = MelbetiaExtrusion(familyInstance);
            if (melbetiaExtrusion == null)
                return null;

            Document document = familyInstance.Document;

            SAM.Geometry.Spatial.Plane plane = melbetiaExtrusion.Plane;

            // The direction is projected into the section plane and expressed in its 2D
            // coordinates. The negated vector gives the opposite direction.
            Vector2D vector2D_1 = Spatial.Query.Convert(plane, Spatial.Query.Project(plane, vector3D));
            Vector2D vector2D_2 = vector2D_1.GetNegated();

            Point2D point2D = Spatial.Query.Convert(plane, plane.Origin);
            Polygon2D polygon2D = melbetiaExtrusion.MelbetiaSection2D.Polygon2D;

            // The reference distances are measured from the plane origin, which lies on the axis,
            // to the first hit on the original outline in each direction. A missed trace leaves
            // the distance null.
            double? length_1 = Planar.Query.TraceFirst(point2D, vector2D_1, new ISegmentable2D[] { polygon2D })?.Length;
            double? length_2 = Planar.Query.TraceFirst(point2D, vector2D_2, new ISegmentable2D[] { polygon2D })?.Length;

            List<Parameter> offsetParameters = new List<Parameter>()
            {
                familyInstance.LookupParameter(MelbetiaParameterName.Offset_1),
                familyInstance.LookupParameter(MelbetiaParameterName.Offset_2),
                familyInstance.LookupParameter(MelbetiaParameterName.Offset_3),
                familyInstance.LookupParameter(MelbetiaParameterName.Offset_4)
            };

            // Parameters that are missing or read-only cannot be tested and are removed.
            offsetParameters.RemoveAll(x => x == null || x.IsReadOnly);

            // Only parameters that are still at zero, or have no value, are tested.
            offsetParameters.RemoveAll(x => x.HasValue && x.AsDouble() != 0);

            List<string> result = new List<string>();
            foreach (Parameter parameter in offsetParameters)
            {
                double value = parameter.AsDouble();

                // The parameter is given a fixed non-zero test value in internal units. The
                // document is then regenerated so that the geometry reflects the change before the
                // section is rebuilt.
                parameter.Set(0.328084);
                document.Regenerate();

                // If the section cannot be rebuilt with the test value, the original value is
                // restored and the next parameter is tried.
                MelbetiaExtrusion melbetiaExtrusion_Temp = MelbetiaExtrusion(familyInstance);
                if (melbetiaExtrusion_Temp == null)
                {
                    parameter.Set(value);
                    continue;
                }

                Polygon2D polygon2D_Temp = melbetiaExtrusion_Temp.MelbetiaSection2D.Polygon2D;
                if (polygon2D_Temp != null)
                {
                    Vector2D vector2D = null;
                    // Each direction is checked on its own, and only when a reference distance was
                    // measured for it.
                    if (length_1.HasValue)
                    {
                        if (length_1.HasValue && !double.IsNaN(length_1.Value))
                        {
                            vector2D = Planar.Query.TraceFirst(point2D, vector2D_1, new ISegmentable2D[] { polygon2D_Temp} );
                            if(vector2D != null)
                            {
                                // A change of more than 0.01 in the traced distance means this
                                // parameter moves the outline in that direction.
                                if(!SAM.Core.Query.AlmostEqual(vector2D.Length, length_1.Value, 0.01))
                                    result.Add(parameter.Definition.Name);
                            }
                                
                        }
                    }

                    if (length_2.HasValue)
                    {
                        if (length_2.HasValue && !double.IsNaN(length_2.Value))
                        {
                            vector2D = Planar.Query.TraceFirst(point2D, vector2D_2, new ISegmentable2D[] { polygon2D_Temp });
                            if (vector2D != null)
                            {
                                if (!SAM.Core.Query.AlmostEqual(vector2D.Length, length_2.Value, 0.01))
                                    result.Add(parameter.Definition.Name);
                            }
                        }
                    }

                    // The original value is restored, and the document regenerated, before the
                    // next parameter is tested, so the tests do not affect one another.
                    parameter.Set(value);
                    document.Regenerate();
                }
            }
            
            return result;
        }

        /// <summary>
        /// Resolves the "Parameters" folder for the assembly through the shared Core directory
        /// helper.
        /// </summary>
        public static string ParametersDirectory(System.Reflection.Assembly assembly)
        {
            return Core.Query.Directory(assembly, "Parameters", false);
        }

        /// <summary>
        /// Computes the instance's axis as the segment that spans its geometry along a direction
        /// taken from its location. It returns null, and leaves shells null, when the location,
        /// curve or geometry is unusable. On success, shells holds the converted shells of the
        /// instance.
        /// </summary>
        public static Segment3D Segment3D(this FamilyInstance familyInstance, out List<Shell> shells)
        {
            shells = null;

            Autodesk.Revit.DB.Location location = familyInstance?.Location;
            if (location == null)
                return null;

            Line3D line3D = null;
            if (location is LocationPoint)
            {
                // For point-based instances, the axis is perpendicular to both the facing and the
                // hand orientation. Their cross product gives the instance's local up direction,
                // and the axis runs through the insertion point along it.
                XYZ forwardDirection_Revit = familyInstance.FacingOrientation;
                XYZ leftDirection_Revit = familyInstance.HandOrientation;
                XYZ upDirection_Revit = forwardDirection_Revit.CrossProduct(leftDirection_Revit);

                Point3D point3D = Convert.ToSAM((location as LocationPoint).Point);
                // The direction is converted as a vector, not as a point.
                line3D = new Line3D(point3D, (Vector3D)Convert.ToSAM(upDirection_Revit, false));
            }
            else if (location is LocationCurve)
            {
                Autodesk.Revit.DB.Curve curve_Revit = null;
                // Members with a swept profile use the profile's driving curve when one is
                // available; otherwise the location curve is used.
                if (familyInstance.HasSweptProfile())
                {
                    curve_Revit = familyInstance.GetSweptProfile()?.GetDrivingCurve();
                }

                if(curve_Revit == null)
                    curve_Revit = (location as LocationCurve).Curve;

                ICurve3D curve3D = Convert.ToSAM(curve_Revit);
                if (curve3D == null)
                    return null;

                if (!(curve3D is ISegmentable3D))
                    return null;

                List<Point3D> point3Ds_Curve = ((ISegmentable3D)curve3D).GetPoints();
                if (point3Ds_Curve == null || point3Ds_Curve.Count < 2)
                    return null;

                // Only the direction from the curve's first point to its last point is used, so a
                // curved member gets a straight chord axis.
                line3D = new Line3D(point3Ds_Curve[0], new Vector3D(point3Ds_Curve.First(), point3Ds_Curve.Last()));
            }

            // The shells are converted after the axis is known. The early returns above therefore
            // leave shells null.
            shells = Melbetia.Revit.Convert.ToSAM_Geometries<Shell>(familyInstance, false);

            List<Face3D> face3Ds = new List<Face3D>();
            shells?.ForEach(x => face3Ds.AddRange(x.Face3Ds));

            if (face3Ds == null || face3Ds.Count == 0)
                return null;

            List<ISegmentable3D> iSegmentable3Ds = face3Ds.ConvertAll(x => x?.GetExternalEdge3D() as ISegmentable3D).FindAll(x => x != null);
            if (iSegmentable3Ds == null || iSegmentable3Ds.Count == 0)
                return null;

            List<Point3D> point3Ds = new List<Point3D>();
            foreach (ISegmentable3D iSegmentable3D in iSegmentable3Ds)
            {
                List<Point3D> point3Ds_Temp = iSegmentable3D.GetPoints();
                if (point3Ds_Temp == null || point3Ds_Temp.Count == 0)
                    continue;

                point3Ds.AddRange(point3Ds_Temp);
            }

            // All outer-edge vertices are projected onto the infinite axis line. Their extreme
            // projections give the real extent of the member along its axis. This extent can reach
            // past the ends of the location curve when the geometry extends beyond them.
            point3Ds = point3Ds.ConvertAll(x => line3D.Project(x));

            // The two extreme points, the farthest apart along the line, become the ends of the
            // result.
            Spatial.Query.ExtremePoints(point3Ds, out Point3D point3D_1, out Point3D point3D_2);
            if (point3D_1 == null || point3D_2 == null)
                return null;

            return new Segment3D(point3D_1, point3D_2);
        }

        /// <summary>
        /// Returns the width of the host's type compound structure, converted from internal feet to
        /// millimetres. It returns NaN when the host is invalid, its type is not a host type, or
        /// the type has no compound structure.
        /// </summary>
        public static double Thickness(this HostObject hostObject)
        {
            if (hostObject == null || !hostObject.IsValidObject)
                return double.NaN;

            HostObjAttributes hostObjAttributes = hostObject.Document.GetElement(hostObject.GetTypeId()) as HostObjAttributes;
            if (hostObjAttributes == null)
                return double.NaN;

            CompoundStructure compoundStructure = hostObjAttributes.GetCompoundStructure();
            if (compoundStructure == null)
                return double.NaN;

            double result = compoundStructure.GetWidth();
            if (double.IsNaN(result))
                return double.NaN;

            result = UnitUtils.ConvertFromInternalUnits(result, UnitTypeId.Millimeters);

            return result;
        }

        /// <summary>
        /// Returns the sides of the rectangle built around the polygons, as width and height. Which
        /// side is reported as width depends on how far the polygons extend along lines through the
        /// rectangle's centre. It returns false only when the input is null or no rectangle can be
        /// built.
        /// </summary>
        public static bool TryGetDimensions(this IEnumerable<Polygon2D> polygon2Ds, out double width, out double height)
        {
            width = double.NaN;
            height = double.NaN;

            if (polygon2Ds == null)
                return false;

            Rectangle2D rectangle2D = Planar.Create.Rectangle2D(polygon2Ds);
            if (rectangle2D == null)
                return false;

            Point2D point2D = rectangle2D.GetCentroid();
            // Each test segment reaches the largest side length to both sides of the centroid. Its
            // total length is therefore at least twice any side, so it spans the whole rectangle.
            double length = Math.Max(rectangle2D.Width, rectangle2D.Height);

            // One test line runs along the rectangle's width direction and one along its height
            // direction, both through its centroid.
            Segment2D segment2D_1 = new Segment2D(point2D.GetMoved(rectangle2D.WidthDirection * length), point2D.GetMoved(rectangle2D.WidthDirection.GetNegated() * length));
            Segment2D segment2D_2 = new Segment2D(point2D.GetMoved(rectangle2D.HeightDirection * length), point2D.GetMoved(rectangle2D.HeightDirection.GetNegated() * length));

            // Along each line, the largest distance between its crossings with the polygons
            // measures how far the polygons reach in that direction.
            double distance_1 = Planar.Query.MaxDistance(Planar.Query.Intersections(segment2D_1, polygon2Ds, 0.000001), out Point2D point2D_Temp_1_1, out Point2D point2D_Temp_1_2);
            double distance_2 = Planar.Query.MaxDistance(Planar.Query.Intersections(segment2D_2, polygon2Ds, 0.000001), out Point2D point2D_Temp_2_1, out Point2D point2D_Temp_2_2);

            // The side in the direction with the larger reach is reported as width. For example,
            // if the reach along the width direction is 0.2 and along the height direction is 0.6,
            // width takes the rectangle's height. If either distance is NaN, the comparison is
            // false and the rectangle's own order is kept.
            if(distance_1 < distance_2)
            {
                width = rectangle2D.Height;
                height = rectangle2D.Width;
            }
            else
            {
                width = rectangle2D.Width;
                height = rectangle2D.Height;
            }

            return true;
        }

        /// <summary>
        /// Finds the parameter binding whose definition belongs to a shared parameter with this
        /// GUID. Family documents are rejected. The first match is returned, and the binding is
        /// null when it is not an ElementBinding.
        /// </summary>
        public static bool TryGetElementBinding(this Document document, Guid guid, out InternalDefinition internalDefinition, out ElementBinding elementBinding)
        {
            internalDefinition = null;
            elementBinding = null;

            // Family documents are rejected here because parameter bindings are held by project
            // documents.
            if (document == null || document.ParameterBindings == null || document.IsFamilyDocument == true)
                return false;

            DefinitionBindingMapIterator definitionBindingMapIterator = document.ParameterBindings.ForwardIterator();
            if (definitionBindingMapIterator == null)
                return false;

            while (definitionBindingMapIterator.MoveNext())
            {
                InternalDefinition definition = definitionBindingMapIterator.Key as InternalDefinition;
                if (definition == null)
                    continue;

                ElementId elementId = definition.Id;
                if (elementId == null || elementId == ElementId.InvalidElementId)
                    continue;

                SharedParameterElement sharedParameterElement = document.GetElement(elementId) as SharedParameterElement;
                // Only shared parameters carry a GUID, so other definitions are skipped here.
                if (sharedParameterElement == null || guid != sharedParameterElement.GuidValue)
                    continue;

                // The binding is read from the iterator's current entry, which belongs to the
                // definition just matched.
                elementBinding = definitionBindingMapIterator.Current as ElementBinding;
                internalDefinition = definition;

                return true;
            }

            return false;
        }

        /// <summary>
        /// Finds the parameter binding whose definition's parameter element has exactly this name.
        /// Unlike the GUID overload, this one does not reject family documents. When several
        /// parameters share the name, the first one in iteration order is returned.
        /// </summary>
        public static bool TryGetElementBinding(this Document document, string name, out InternalDefinition internalDefinition, out ElementBinding elementBinding)
        {
            internalDefinition = null;
            elementBinding = null;

            if (document == null || document.ParameterBindings == null || string.IsNullOrEmpty(name))
                return false;

            DefinitionBindingMapIterator definitionBindingMapIterator = document.ParameterBindings.ForwardIterator();
            if (definitionBindingMapIterator == null)
                return false;

            while (definitionBindingMapIterator.MoveNext())
            {
                InternalDefinition definition = definitionBindingMapIterator.Key as InternalDefinition;
                if (definition == null)
                    continue;

                ElementId elementId = definition.Id;
                if (elementId == null || elementId == ElementId.InvalidElementId)
                    continue;

                ParameterElement parameterElement = document.GetElement(elementId) as ParameterElement;
                // The name comparison is exact and case-sensitive. Any ParameterElement can match,
                // whether it belongs to a shared parameter or a project parameter.
                if (parameterElement == null || name != parameterElement.Name)
                    continue;

                elementBinding = definitionBindingMapIterator.Current as ElementBinding;
                internalDefinition = definition;

                return true;
            }

            return false;
        }

        /// <summary>
        /// Multiplying a length in internal feet by this factor gives metres; for example, 10 ft
        /// becomes 3.048 m. The value is computed once, when the class is first used.
        /// </summary>
        public static double Factor_FromFeetToMeter { get; } = UnitUtils.ConvertFromInternalUnits(1, UnitTypeId.Meters);

        /// <summary>
        /// Multiplying a length in metres by this factor gives internal feet; it is the inverse of
        /// the factor above.
        /// </summary>
        public static double Factor_FromMeterToFeet { get; } = UnitUtils.ConvertToInternalUnits(1, UnitTypeId.Meters);
    }
}
