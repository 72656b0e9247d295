/*
 * Links Revit model elements to fentedor system data: it builds file paths from directories found
 * next to the executing assembly, composes family and type names, derives geometry and works out
 * casing offsets. Segment3D turns a family instance into an axis segment plus its SAM shells, and
 * ExternalPolygon2Ds and IntersectionSegment3Ds build on that segment to cut a cross-section or to
 * split the axis where walls and floors cross it. Offsets dispatches on the system type to the
 * private wood or steel variants, which map mounting method, steel support type and exposed side
 * count to fixed values. FentedorSystemInstances gathers qualifying types and converts their
 * instances.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit.DB;

using Melbetia.Core.Fentedor;

namespace Melbetia.Revit.Fentedor
{
	public static partial class Query
	{
		/// <summary>
		/// Returns null for an invalid category, an undefined system type or an unresolved data
		/// directory; otherwise joins the data directory with the file name that FamilyName builds.
		/// </summary>
		public static string FamilyPath(Autodesk.Revit.DB.BuiltInCategory builtInCategory, Melbetia.Core.Fentedor.FentedorSystemType fentedorSystemType)
		{
			if (builtInCategory == BuiltInCategory.INVALID || fentedorSystemType == FentedorSystemType.Undefined)
			{
				return null;
			}

			// The directory is looked up relative to the executing assembly, so the result depends
			// on where this library is loaded from.
			string directory = Melbetia.Revit.Query.DataDirectory(System.Reflection.Assembly.GetExecutingAssembly());
			if (string.IsNullOrWhiteSpace(directory))
			{
				return null;
			}

			return System.IO.Path.Combine(directory, FamilyName(builtInCategory, fentedorSystemType));
		}

		/// <summary>
		/// Starts from Name, or UniqueName when Name is blank, then appends each available value as
		/// a "(TAG=value)" token in a fixed order, separated by spaces. For example, Name "A" with
		/// PlateConfiguration 2 and width 100 and nothing else gives "A (KO=2) (S=100)". Numbers go
		/// through string.Format, so the current culture decides the decimal separator.
		/// </summary>
		public static string FamilySymbolName(this Melbetia.Core.Fentedor.FentedorSystem fentedorSystem, double? width = null, double? height = null, IEnumerable<Autodesk.Revit.DB.Reference> references = null)
		{
			if (fentedorSystem == null)
			{
				return null;
			}

			string result = fentedorSystem.Name;
			if (string.IsNullOrWhiteSpace(result))
			{
				result = fentedorSystem.UniqueName;
			}

			List<string> familySymbolNameParameters = new List<string>();
			// A negative plate configuration counts as unset and adds no token.
			if (fentedorSystem.TryGetParameterValue(FentedorSpecification.ParameterName.PlateConfiguration, out int int_Temp, true) && int_Temp >= 0)
			{
				familySymbolNameParameters.Add(string.Format("(KO={0})", int_Temp));
			}

			// NaN stands for an unset critical temperature, and the same NaN check applies to the
			// computed board thickness, the width and the height below.
			if (fentedorSystem.TryGetParameterValue(FentedorSpecification.ParameterName.CriticalTemperature, out double double_Temp, true) && !double.IsNaN(double_Temp))
			{
				familySymbolNameParameters.Add(string.Format("(TK={0})", double_Temp));
			}

			if (fentedorSystem.TryGetParameterValue(FentedorSpecification.ParameterName.ProtectionMountingMethod, out string protectionMountingMethod, true) && !string.IsNullOrWhiteSpace(protectionMountingMethod))
			{
				familySymbolNameParameters.Add(string.Format("(SM={0})", protectionMountingMethod));
			}

			// The thickness comes from the core fentedor query rather than from a stored
			// parameter.
			double grove_Temp = Melbetia.Core.Fentedor.Query.CalculatedBoardThickness(fentedorSystem);

			if (!double.IsNaN(grove_Temp))
			{
				familySymbolNameParameters.Add(string.Format("(GR={0})", grove_Temp));
			}

			if (width != null && width.HasValue && !double.IsNaN(width.Value))
			{
				familySymbolNameParameters.Add(string.Format("(S={0})", width.Value));
			}

			if (height != null && height.HasValue && !double.IsNaN(height.Value))
			{
				familySymbolNameParameters.Add(string.Format("(W={0})", height.Value));
			}

			// The token value is four minus the number of references. For example, one reference
			// gives "(LS=3)" and three give "(LS=1)".
			if (references != null && references.Count() != 0)
			{
				familySymbolNameParameters.Add(string.Format("(LS={0})", 4 - references.Count()));
			}

			// With no tokens the name is returned unchanged, without a trailing space.
			if (familySymbolNameParameters != null && familySymbolNameParameters.Count != 0)
			{
				result += string.Format(" {0}", string.Join(" ", familySymbolNameParameters));
			}

			return result;
		}

		/// <summary>
		/// Walks the segments of each face's external edge and returns 0 as soon as one crosses the
		/// plane. Otherwise it keeps the smallest endpoint distance, which is enough, because along
		/// a segment that does not cross the plane the distance changes linearly and is smallest at
		/// an end. Internal edges and non-segmentable edges are not examined.
		/// </summary>
		public static double Distance(this SAM.Geometry.Spatial.Plane plane, SAM.Geometry.Spatial.Shell shell, double tolerance = 1e-06)
		{
			if (plane == null || shell == null)
			{
				return double.NaN;
			}

			List<SAM.Geometry.Spatial.Face3D> face3ds = shell.Face3Ds;
			if (face3ds == null || face3ds.Count == 0)
			{
				return double.NaN;
			}

			// MaxValue marks that no segment was measured; it is turned into NaN below, so an
			// empty result never looks like a real distance.
			double result = double.MaxValue;

			foreach (SAM.Geometry.Spatial.Face3D face3d in face3ds)
			{
				SAM.Geometry.Spatial.IClosedPlanar3D closedPlanar3D = face3d?.GetExternalEdge3D();
				if (closedPlanar3D == null)
				{
					continue;
				}

				if (!(closedPlanar3D is SAM.Geometry.Spatial.ISegmentable3D segmentable3D))
				{
					continue;
				}

				List<SAM.Geometry.Spatial.Segment3D> segment3Ds = segmentable3D.GetSegments();
				if (segment3Ds == null || segment3Ds.Count == 0)
				{
					continue;
				}

				foreach (SAM.Geometry.Spatial.Segment3D segment3D in segment3Ds)
				{
					SAM.Geometry.Spatial.PlanarIntersectionResult planarIntersectionResult = SAM.Geometry.Spatial.Create.PlanarIntersectionResult(plane, segment3D, tolerance);
					if (planarIntersectionResult != null && planarIntersectionResult.Intersecting)
					{
						return 0;
					}

					double distance = Math.Min(plane.Distance(segment3D.GetStart()), plane.Distance(segment3D.GetEnd()));
					if (distance < result)
					{
						result = distance;
					}
				}
			}

			if (result == double.MaxValue)
			{
				return double.NaN;
			}

			return result;
		}

		/// <summary>
		/// Takes the minimum of the per-shell distances and skips shells that give NaN. It returns
		/// NaN only when no shell gives a value.
		/// </summary>
		public static double Distance(this SAM.Geometry.Spatial.Plane plane, IEnumerable<SAM.Geometry.Spatial.Shell> shells, double tolerance = 1e-06)
		{
			if (plane == null || shells == null || shells.Count() == 0)
			{
				return double.NaN;
			}

			double result = double.MaxValue;

			// Every shell is visited even after a 0 is found, because the loop has no early exit.
			foreach (SAM.Geometry.Spatial.Shell shell in shells)
			{
				double distance = Distance(plane, shell, tolerance);
				if (!double.IsNaN(distance) && distance < result)
				{
					result = distance;
				}
			}

			if (result == double.MaxValue)
			{
				return double.NaN;
			}

			return result;
		}
		/// <summary>
		/// Resolves the element and the geometry behind the reference. Only a planar face is
		/// converted; any other geometry, or a reference that does not resolve, gives null.
		/// </summary>
		public static List<SAM.Geometry.Spatial.Face3D> Face3Ds(this Autodesk.Revit.DB.Document document, Autodesk.Revit.DB.Reference reference)
		{
			if (document == null || reference == null)
			{
				return null;
			}

			Element element = document.GetElement(reference);
			if (element == null)
			{
				return null;
			}

			if (!(element.GetGeometryObjectFromReference(reference) is PlanarFace planarFace) || planarFace == null)
			{
				return null;
			}

			return Melbetia.Revit.Convert.ToSAM(planarFace);
		}

		/// <summary>
		/// Points to MaterialsUsage.xlsx in the resources directory, which comes from the core
		/// query rather than from the Revit data or parameters directories used elsewhere.
		/// </summary>
		public static string MaterialsUsageTemplatePath(Melbetia.Translator.Translator translator)
		{
			string directory = Melbetia.Core.Query.ResourcesDirectory(System.Reflection.Assembly.GetExecutingAssembly());
			if (string.IsNullOrWhiteSpace(directory))
			{
				return null;
			}

			return System.IO.Path.Combine(directory, "MaterialsUsage.xlsx");
		}

		/// <summary>
		/// Cuts the instance's shells with a plane through the midpoint of its axis segment, with
		/// the normal along the axis, which gives a cross-section. It flattens the section faces to
		/// 2D and merges their outlines into external polygons. Outline segments that lie wholly
		/// inside an external polygon without crossing it are assembled into the internal polygons.
		/// </summary>
		public static List<SAM.Geometry.Planar.Polygon2D> ExternalPolygon2Ds(this Autodesk.Revit.DB.FamilyInstance familyInstance, out SAM.Geometry.Spatial.Plane plane, out SAM.Geometry.Spatial.Segment3D segment3D, out List<SAM.Geometry.Planar.Polygon2D> internalPolygon2Ds)
		{
			// The out values are cleared first so that every early return leaves them null.
			plane = null;
			segment3D = null;
			internalPolygon2Ds = null;

			if (familyInstance == null)
			{
				return null;
			}

			segment3D = familyInstance.Segment3D(out List<SAM.Geometry.Spatial.Shell> shells);
			if (segment3D == null)
			{
				return null;
			}

			// The section plane passes through the middle of the axis, so the cut is taken halfway
			// along the member.
			SAM.Geometry.Spatial.Point3D point3D = SAM.Geometry.Spatial.Query.Mid(segment3D[0], segment3D[1]);
			plane = new SAM.Geometry.Spatial.Plane(point3D, segment3D.Direction);
			// C# lambdas cannot capture an out parameter, so the ConvertAll lambda below works on
			// this copy of the plane.
			SAM.Geometry.Spatial.Plane plane_Temp = new SAM.Geometry.Spatial.Plane(plane);

			List<SAM.Geometry.Planar.ISegmentable2D> segmentable2Ds = new List<SAM.Geometry.Planar.ISegmentable2D>();
			foreach (SAM.Geometry.Spatial.Shell shell in shells)
			{
				List<SAM.Geometry.Spatial.Face3D> face3Ds = SAM.Geometry.Spatial.Query.Section(shell, plane, true);
				if (face3Ds == null || face3Ds.Count == 0)
				{
					continue;
				}

				List<SAM.Geometry.Planar.Face2D> face2Ds = face3Ds.ConvertAll(x => SAM.Geometry.Spatial.Query.Convert(plane_Temp, x));
				segmentable2Ds.AddRange(face2Ds.ConvertAll(x => x.ExternalEdge2D as SAM.Geometry.Planar.ISegmentable2D));
			}

			// External polygons are built from the outlines of all shells together, so overlapping
			// shell sections merge into shared outlines.
			List<SAM.Geometry.Planar.Polygon2D> result = SAM.Geometry.Planar.Query.ExternalPolygon2Ds(segmentable2Ds);
			List<SAM.Geometry.Planar.ISegmentable2D> segmentable2Ds_Internal = new List<SAM.Geometry.Planar.ISegmentable2D>();
			foreach (SAM.Geometry.Planar.ISegmentable2D segmentable2D in segmentable2Ds)
			{
				List<SAM.Geometry.Planar.Segment2D> segment2Ds = segmentable2D?.GetSegments();
				if (segment2Ds == null || segment2Ds.Count == 0)
				{
					continue;
				}

				foreach(SAM.Geometry.Planar.Segment2D segment2D in segment2Ds)
				{
					// A segment counts as internal when both of its ends are inside some external
					// polygon and it does not intersect that polygon's boundary, as with the inner
					// ring of a hollow section.
					if(result.Find(x => x.Inside(segment2D[0]) && x.Inside(segment2D[1]) && !SAM.Geometry.Planar.Query.Intersect(x, (SAM.Geometry.Planar.ISegmentable2D)segment2D)) != null)
					{
						segmentable2Ds_Internal.Add(segment2D);
					}
				}

				// The internal polygons are rebuilt after each outline, so the last rebuild covers
				// every collected segment; the value stays null when no outline has segments.
				internalPolygon2Ds = SAM.Geometry.Planar.Query.ExternalPolygon2Ds(segmentable2Ds_Internal);
			}

			return result;
		}
		/// <summary>
		/// Splits the instance's axis at the points where crossing walls and floors meet it and
		/// keeps only the pieces outside them. For example, an axis from 0 to 10 with a wall
		/// filling 4 to 6 gives the points 0, 4, 6 and 10. The piece from 4 to 6 is dropped because
		/// its midpoint 5 lies inside the wall, leaving 0 to 4 and 6 to 10.
		/// </summary>
		public static List<SAM.Geometry.Spatial.Segment3D> IntersectionSegment3Ds(this Autodesk.Revit.DB.FamilyInstance familyInstance, double tolerance = 0.1)
		{
			Document document = familyInstance?.Document;
			if (document == null)
			{
				return null;
			}

			// Passing null asks Revit for the model-space bounding box rather than one tied to a
			// view.
			BoundingBoxXYZ boundingBoxXYZ = familyInstance.get_BoundingBox(null);
			if (boundingBoxXYZ == null)
			{
				return null;
			}

			Outline outline = new Outline(boundingBoxXYZ.Min, boundingBoxXYZ.Max);
			// The same tolerance widens both bounding-box filters and is also used below to merge
			// nearby points.
			BoundingBoxIntersectsFilter boundingBoxIntersectsFilter = new BoundingBoxIntersectsFilter(outline, tolerance);
			BoundingBoxIsInsideFilter boundingBoxIsInsideFilter = new BoundingBoxIsInsideFilter(outline, tolerance);

			// The category and bounding-box filters are quick filters and narrow the set before
			// the slower solid-intersection filter checks actual overlap with the instance.
			IList<Element> elements = new FilteredElementCollector(document)
				.WherePasses(new LogicalOrFilter(new ElementFilter[] { new ElementCategoryFilter(BuiltInCategory.OST_Floors), new ElementCategoryFilter(BuiltInCategory.OST_Walls) }))
				.WherePasses(new LogicalOrFilter(new ElementFilter[] { boundingBoxIntersectsFilter, boundingBoxIsInsideFilter }))
				.WherePasses(new ElementIntersectsElementFilter(familyInstance))
				.ToElements();

			if (elements == null || elements.Count == 0)
			{
				return null;
			}

			List<SAM.Geometry.Spatial.Shell> shells;
			// The axis comes from Segment3D, so walls and floors are tested against the same span
			// the other geometry helpers use.
			SAM.Geometry.Spatial.Segment3D segment3D = familyInstance.Segment3D(out shells);

			List<SAM.Geometry.Spatial.Shell> shells_Intersect = new List<SAM.Geometry.Spatial.Shell>();
			List<SAM.Geometry.Spatial.Point3D> point3Ds = new List<SAM.Geometry.Spatial.Point3D>();
			foreach (Element element in elements)
			{
				List<SAM.Geometry.Spatial.Shell> shells_Check = Melbetia.Revit.Convert.ToSAM_Geometries<SAM.Geometry.Spatial.Shell>(element, false);
				if (shells_Check == null || shells_Check.Count == 0)
				{
					continue;
				}

				List<SAM.Geometry.Spatial.Point3D> point3Ds_Shell = new List<SAM.Geometry.Spatial.Point3D>();
				foreach (SAM.Geometry.Spatial.Shell shell in shells_Check)
				{
					List<SAM.Geometry.Spatial.Point3D> point3Ds2 = shell.IntersectionPoint3Ds(segment3D);
					if (point3Ds2 == null)
					{
						continue;
					}

					point3Ds_Shell.AddRange(point3Ds2);
				}

				if (point3Ds_Shell == null)
				{
					continue;
				}

				// Every shell of a contributing element is kept, and the midpoint test below
				// checks against all of them.
				shells_Intersect.AddRange(shells_Check);
				foreach (SAM.Geometry.Spatial.Point3D point3D in point3Ds_Shell)
				{
					// Hits within tolerance of a point already kept are dropped, so coincident
					// crossings from adjacent faces or elements do not create zero-length pieces.
					if (point3Ds.Find(x => x.AlmostEquals(point3D, tolerance)) != null)
					{
						continue;
					}

					point3Ds.Add(point3D);
				}

			}

			// Both ends of the axis are added if they are missing, so the pieces together cover
			// the whole axis.
			if(point3Ds.Find(x => x.AlmostEquals(segment3D[0], tolerance)) == null)
			{
				point3Ds.Add(segment3D[0]);
			}

			if (point3Ds.Find(x => x.AlmostEquals(segment3D[1], tolerance)) == null)
			{
				point3Ds.Add(segment3D[1]);
			}

			// Sorting by distance from the start makes each consecutive pair of points bound one
			// adjacent piece.
			SAM.Geometry.Spatial.Modify.SortByDistance(point3Ds, segment3D[0]);

			List<SAM.Geometry.Spatial.Segment3D> segment3Ds = new List<SAM.Geometry.Spatial.Segment3D>();
			for (int i = 0; i < point3Ds.Count - 1; i++)
			{
				SAM.Geometry.Spatial.Point3D point3D_Start = point3Ds[i];
				SAM.Geometry.Spatial.Point3D point3D_End = point3Ds[i + 1];

				SAM.Geometry.Spatial.Point3D point2D_Mid = SAM.Geometry.Spatial.Query.Mid(point3D_Start, point3D_End);
				// A piece whose midpoint lies inside any crossing shell runs through a wall or
				// floor and is skipped.
				if (shells_Intersect.Find(x => x.Inside(point2D_Mid)) != null)
				{
					continue;
				}

				segment3Ds.Add(new SAM.Geometry.Spatial.Segment3D(point3D_Start, point3D_End));
			}

			return segment3Ds;
		}

		/// <summary>
		/// Builds an axis line from the instance's location and then measures the extent of the
		/// instance's geometry along that line. It projects every external-edge point of the shells
		/// onto the line and takes the two extreme points as the segment. For example, a
		/// point-located instance whose axis runs vertically and whose geometry spans heights 0 to
		/// 3 gives a segment from height 0 to height 3 through the location point.
		/// </summary>
		public static SAM.Geometry.Spatial.Segment3D Segment3D(this Autodesk.Revit.DB.FamilyInstance familyInstance, out List<SAM.Geometry.Spatial.Shell> shells)
		{
			shells = null;

			Autodesk.Revit.DB.Location location = familyInstance?.Location;
			if (location == null)
			{
				return null;
			}

			SAM.Geometry.Spatial.Line3D line3D = null;
			// For a point location, the axis direction is the cross product of the facing and hand
			// orientations, which is perpendicular to both.
			if (location is Autodesk.Revit.DB.LocationPoint locationPoint_Temp)
			{
				Autodesk.Revit.DB.XYZ xYZ_FacingOrientation = familyInstance.FacingOrientation;
				Autodesk.Revit.DB.XYZ xYZ_HandOrientation = familyInstance.HandOrientation;
				Autodesk.Revit.DB.XYZ xYZ_Normal = xYZ_FacingOrientation.CrossProduct(xYZ_HandOrientation);

				SAM.Geometry.Spatial.Point3D point3D = Melbetia.Revit.Convert.ToSAM(locationPoint_Temp.Point);

				line3D = new SAM.Geometry.Spatial.Line3D(point3D, Melbetia.Revit.Convert.ToSAM(xYZ_Normal, false));
			}
			else if (location is Autodesk.Revit.DB.LocationCurve locationCurve_Temp)
			{
				Autodesk.Revit.DB.Curve curve = null;
				// The driving curve of a swept profile is preferred, and the location curve is the
				// fallback when there is no sweep or no driving curve.
				if (familyInstance.HasSweptProfile())
				{
					curve = familyInstance.GetSweptProfile()?.GetDrivingCurve();
				}

				if (curve == null)
				{
					curve = locationCurve_Temp.Curve;
				}

				SAM.Geometry.Spatial.ICurve3D curve3D = Melbetia.Revit.Convert.ToSAM(curve);
				if (curve3D == null)
				{
					return null;
				}

				if (!(curve3D is SAM.Geometry.Spatial.ISegmentable3D segmentable3D_Temp))
				{
					return null;
				}

				List<SAM.Geometry.Spatial.Point3D> point3Ds = segmentable3D_Temp.GetPoints();
				if (point3Ds == null || point3Ds.Count < 2)
				{
					return null;
				}

				// Only the first and last points set the direction, so a curved driving curve
				// reduces to its chord.
				line3D = new SAM.Geometry.Spatial.Line3D(point3Ds[0], new SAM.Geometry.Spatial.Vector3D(point3Ds.First(), point3Ds.Last()));
			}

			// The shells are assigned to the out parameter before the face checks, so a caller
			// still receives them when the method returns null for lack of faces.
			shells = Melbetia.Revit.Convert.ToSAM_Geometries<SAM.Geometry.Spatial.Shell>(familyInstance, false);
			List<SAM.Geometry.Spatial.Face3D> face3Ds = new List<SAM.Geometry.Spatial.Face3D>();
			shells?.ForEach(x => face3Ds.AddRange(x.Face3Ds));
			if (face3Ds == null || face3Ds.Count == 0)
			{
				return null;
			}

			List<SAM.Geometry.Spatial.ISegmentable3D> segmentable3Ds = face3Ds.ConvertAll(x => x?.GetExternalEdge3D() as SAM.Geometry.Spatial.ISegmentable3D).FindAll(x => x != null);
			if (segmentable3Ds == null || segmentable3Ds.Count == 0)
			{
				return null;
			}

			List<SAM.Geometry.Spatial.Point3D> point3Ds_Segmentables = new List<SAM.Geometry.Spatial.Point3D>();
			foreach (SAM.Geometry.Spatial.ISegmentable3D segmentable3D in segmentable3Ds)
			{
				List<SAM.Geometry.Spatial.Point3D> point3Ds = segmentable3D.GetPoints();
				if (point3Ds == null || point3Ds.Count == 0)
				{
					continue;
				}

				point3Ds_Segmentables.AddRange(point3Ds);
			}

			// Projection flattens every point onto the axis line, so the extreme pair spans the
			// full length of the geometry along that axis.
			point3Ds_Segmentables = point3Ds_Segmentables.ConvertAll(x => line3D.Project(x));

			SAM.Geometry.Spatial.Point3D point3D_Start;
			SAM.Geometry.Spatial.Point3D point3D_End;
			SAM.Geometry.Spatial.Query.ExtremePoints(point3Ds_Segmentables, out point3D_Start, out point3D_End);
			if(point3D_Start == null || point3D_End == null)
			{
				return null;
			}

			return new SAM.Geometry.Spatial.Segment3D(point3D_Start, point3D_End);
		}

		/// <summary>
		/// Cuts the instance with a plane through the centroid of its bounding box and fits a
		/// rectangle around the section outlines. It then cuts the given faces with the same plane,
		/// casts a ray from the rectangle centroid toward the middle of each rectangle side, and
		/// returns true on the first probe segment that crosses the section outlines. It returns
		/// false when there are no shells, no rectangle or no face traces on the plane.
		/// </summary>
		public static bool Intersect(this Autodesk.Revit.DB.FamilyInstance familyInstance, IEnumerable<SAM.Geometry.Spatial.Face3D> face3Ds)
		{
			List<SAM.Geometry.Spatial.Shell> shells = Melbetia.Revit.Convert.ToSAM_Geometries<SAM.Geometry.Spatial.Shell>(familyInstance, false);
			if (shells == null || shells.Count == 0)
			{
				return false;
			}

			// One bounding box is built around all shells, and its centroid anchors the section
			// plane.
			SAM.Geometry.Spatial.BoundingBox3D boundingBox3D = new SAM.Geometry.Spatial.BoundingBox3D(shells.ConvertAll(x => x.GetBoundingBox()));

			SAM.Geometry.Spatial.Plane plane = null;
			if (familyInstance.Location is Autodesk.Revit.DB.LocationPoint)
			{
				// A point-located instance is cut horizontally, with the normal along world Z.
				plane = new SAM.Geometry.Spatial.Plane(boundingBox3D.GetCentroid(), SAM.Geometry.Spatial.Vector3D.WorldZ);
			}
			else if(familyInstance.Location is Autodesk.Revit.DB.LocationCurve locationCurve)
			{
				Autodesk.Revit.DB.Curve curve = locationCurve.Curve;
				// A curve-located instance is cut with a normal running from the curve's end point
				// to its start point, across the member.
				plane = new SAM.Geometry.Spatial.Plane(boundingBox3D.GetCentroid(), new SAM.Geometry.Spatial.Vector3D(Melbetia.Revit.Convert.ToSAM(curve.GetEndPoint(1)), Melbetia.Revit.Convert.ToSAM(curve.GetEndPoint(0))));
			}

			List<SAM.Geometry.Planar.ISegmentable2D> segmentable2Ds = new List<SAM.Geometry.Planar.ISegmentable2D>();
			foreach (SAM.Geometry.Spatial.Shell shell in shells)
			{
				List<SAM.Geometry.Spatial.Face3D> face3Ds_Family = SAM.Geometry.Spatial.Query.Section(shell, plane, true);
				if (face3Ds_Family == null || face3Ds_Family.Count == 0)
				{
					continue;
				}

				List<SAM.Geometry.Planar.Face2D> face2Ds = face3Ds_Family.ConvertAll(x => SAM.Geometry.Spatial.Query.Convert(plane, x));
				if (face2Ds == null || face2Ds.Count == 0)
				{
					continue;
				}

				segmentable2Ds.AddRange(face2Ds.ConvertAll(x => x.ExternalEdge2D as SAM.Geometry.Planar.ISegmentable2D));
			}

			// The rectangle is fitted around the outlines from all shells and gives the centre and
			// reach for the probes below.
			SAM.Geometry.Planar.Rectangle2D rectangle2D = SAM.Geometry.Planar.Create.Rectangle2D(segmentable2Ds);
			if (rectangle2D == null)
			{
				return false;
			}

			List<SAM.Geometry.Planar.Segment2D> segment2Ds = new List<SAM.Geometry.Planar.Segment2D>();
			foreach (SAM.Geometry.Spatial.Face3D face3D in face3Ds)
			{
				// Only faces that cross the plane add traces, and each trace comes back as 2D
				// segments in the plane's own coordinates.
				SAM.Geometry.Spatial.PlanarIntersectionResult planarIntersectionResult = SAM.Geometry.Spatial.Query.PlanarIntersectionResult(plane, face3D);
				if (planarIntersectionResult == null || !planarIntersectionResult.Intersecting)
				{
					continue;
				}

				List<SAM.Geometry.Planar.Segment2D> segment2Ds_Temp = planarIntersectionResult.GetGeometry2Ds<SAM.Geometry.Planar.Segment2D>();
				if (segment2Ds_Temp == null || segment2Ds_Temp.Count == 0)
				{
					continue;
				}

				segment2Ds.AddRange(segment2Ds_Temp);
			}

			if (segment2Ds == null || segment2Ds.Count == 0)
			{
				return false;
			}

			SAM.Geometry.Planar.Point2D point2D_Centroind = rectangle2D.GetCentroid();

			List<SAM.Geometry.Planar.Segment2D> segment2Ds_Rectangle = rectangle2D.GetSegments();
			for (int i = 0; i < segment2Ds_Rectangle.Count; i++)
			{
				// Each rectangle side is replaced by a segment from the centroid to that side's
				// midpoint, so every side gives one probe.
				segment2Ds_Rectangle[i] = new SAM.Geometry.Planar.Segment2D(point2D_Centroind, segment2Ds_Rectangle[i].Mid());
			}

			foreach (SAM.Geometry.Planar.Segment2D segment2D in segment2Ds_Rectangle)
			{
				// The probe starts at the centroid and points toward the side, and the face traces
				// are collected as possible hits.
				Dictionary<SAM.Geometry.Planar.Point2D, SAM.Geometry.Planar.Segment2D> dictionary = SAM.Geometry.Planar.Query.IntersectionDictionary(segment2D[0], segment2D.Direction, segment2Ds.Cast<SAM.Geometry.Planar.Segment2D>());
				if (dictionary == null || dictionary.Count == 0)
				{
					continue;
				}

				SAM.Geometry.Planar.Point2D point2D = dictionary.Keys.Last();

				SAM.Geometry.Planar.Segment2D segment2D_Check = new SAM.Geometry.Planar.Segment2D(point2D_Centroind, point2D);
				// The longer of the probe and the centroid-to-hit segment is kept, so the check
				// always reaches at least the rectangle's edge.
				segment2D_Check = segment2D_Check.GetLength() < segment2D.GetLength() ? segment2D : segment2D_Check;

				List<SAM.Geometry.Planar.Point2D> point2Ds = SAM.Geometry.Planar.Query.Intersections((SAM.Geometry.Planar.ISegmentable2D)segment2D_Check, segmentable2Ds);
				if (point2Ds != null && point2Ds.Count != 0)
				{
					return true;
				}
			}

			return false;
		}
		/// <summary>
		/// Dispatches on the system type; any type other than wood casing or steel construction
		/// casing leaves all four offsets as NaN.
		/// </summary>
		public static void Offsets(this Melbetia.Core.Fentedor.FentedorSystem fentedorSystem, out double offset_1, out double offset_2, out double offset_3, out double offset_4)
		{
			offset_1 = double.NaN;
			offset_2 = double.NaN;
			offset_3 = double.NaN;
			offset_4 = double.NaN;

			if (fentedorSystem == null)
			{
				return;
			}

			FentedorSystemType fentedorSystemType = fentedorSystem.FentedorSystemType;
			switch (fentedorSystemType)
			{
				case FentedorSystemType.WoodCasing:

					fentedorSystem.Offsets_WoodCasing(out offset_1, out offset_2, out offset_3, out offset_4);
					break;

				case FentedorSystemType.SteelConstructionCasing:

					fentedorSystem.Offsets_SteelConstructionCasing(out offset_1, out offset_2, out offset_3, out offset_4);
					break;
			}
		}

		/// <summary>
		/// Gives two offsets that do not depend on the number of exposed sides. It returns NaN when
		/// the system or its mounting method is missing. For steel casing it also returns NaN when
		/// the method or the support type is unknown.
		/// </summary>
		public static void Offsets(this Melbetia.Core.Fentedor.FentedorSystem fentedorSystem, out double offset_1, out double offset_2)
		{
			offset_1 = double.NaN;
			offset_2 = double.NaN;

			if (fentedorSystem == null || !fentedorSystem.TryGetParameterValue(FentedorSpecification.ParameterName.ProtectionMountingMethod, out string protectionMountingMethod, true) || string.IsNullOrWhiteSpace(protectionMountingMethod))
			{
				return;
			}

			// The mounting-method text is trimmed and upper-cased before it is compared or looked
			// up as an enum.
			protectionMountingMethod = protectionMountingMethod.Trim().ToUpper();

			SteelCasingProtectionMountingMethod steelCasingProtectionMountingMethod;
			FentedorSteelSupportType fentedorSteelSupportType;
			FentedorSystemType fentedorSystemType = fentedorSystem.FentedorSystemType;
			switch (fentedorSystemType)
			{
				case FentedorSystemType.WoodCasing:

					offset_1 = 0;
					offset_2 = 0;

					// The wood comparison removes spaces and ignores case on both sides, so
					// spacing differences in the stored text still match NidaCD60.
					if(protectionMountingMethod?.Replace(" ", string.Empty).Trim().ToLower() == SAM.Core.Query.Description(WoodCasingProtectionMountingMethod.NidaCD60).ToString().Replace(" ", string.Empty).Trim().ToLower())
					{
						offset_1 = 53.5;
						offset_2 = 27.5;
					}

					return;

				case FentedorSystemType.SteelConstructionCasing:

					// Text that the enum lookup cannot map gives Undefined and ends the method
					// with NaN offsets.
					steelCasingProtectionMountingMethod = SAM.Core.Query.Enum<SteelCasingProtectionMountingMethod>(protectionMountingMethod);
					if (steelCasingProtectionMountingMethod == SteelCasingProtectionMountingMethod.Undefined)
					{
						return;
					}

					fentedorSteelSupportType = fentedorSystem.FentedorSteelSupportType();
					if (fentedorSteelSupportType == FentedorSteelSupportType.Undefined)
					{
						return;
					}

					// KMCD60 and CBMF set values for both I-section and hollow or round supports,
					// while C50U50 sets values only for I-sections; other support types leave NaN.
					switch (steelCasingProtectionMountingMethod)
					{
						case SteelCasingProtectionMountingMethod.KMCD60:

							if(fentedorSteelSupportType == FentedorSteelSupportType.IPN || fentedorSteelSupportType == FentedorSteelSupportType.IPE || fentedorSteelSupportType == FentedorSteelSupportType.HEA || fentedorSteelSupportType == FentedorSteelSupportType.HEB || fentedorSteelSupportType == FentedorSteelSupportType.HEM)
							{
								offset_1 = 53.5;
								offset_2 = 47.5;
							}
							else if(fentedorSteelSupportType == FentedorSteelSupportType.Rectangle_Horizontal || fentedorSteelSupportType == FentedorSteelSupportType.Rectangle_Vertical || fentedorSteelSupportType == FentedorSteelSupportType.Square || fentedorSteelSupportType == FentedorSteelSupportType.Circle)
							{
								offset_1 = 27.5;
								offset_2 = 27.5;
							}


							break;

						case SteelCasingProtectionMountingMethod.CBMF:

							if (fentedorSteelSupportType == FentedorSteelSupportType.IPN || fentedorSteelSupportType == FentedorSteelSupportType.IPE || fentedorSteelSupportType == FentedorSteelSupportType.HEA || fentedorSteelSupportType == FentedorSteelSupportType.HEB || fentedorSteelSupportType == FentedorSteelSupportType.HEM)
							{
								offset_1 = 26.5;
								offset_2 = 0;
							}
							else if (fentedorSteelSupportType == FentedorSteelSupportType.Rectangle_Horizontal || fentedorSteelSupportType == FentedorSteelSupportType.Rectangle_Vertical || fentedorSteelSupportType == FentedorSteelSupportType.Square || fentedorSteelSupportType == FentedorSteelSupportType.Circle)
							{
								offset_1 = 0;
								offset_2 = 26.5;
							}
							break;

						case SteelCasingProtectionMountingMethod.C50U50:

							if (fentedorSteelSupportType == FentedorSteelSupportType.IPN || fentedorSteelSupportType == FentedorSteelSupportType.IPE || fentedorSteelSupportType == FentedorSteelSupportType.HEA || fentedorSteelSupportType == FentedorSteelSupportType.HEB || fentedorSteelSupportType == FentedorSteelSupportType.HEM)
							{
								offset_1 = 45;
								offset_2 = 45;
							}
							break;
					}

					return;
			}
		}
		/// <summary>
		/// Needs a mounting method, a known support type and a method that maps to the enum;
		/// otherwise all four offsets stay NaN. The exposed-side count then picks among the fixed
		/// patterns for counts 2, 3 and 4, and any other count leaves NaN. For example, CBMF on a
		/// hollow support with 3 exposed sides gives 26.5, 0, 0, 0.
		/// </summary>
		private static void Offsets_SteelConstructionCasing(this Melbetia.Core.Fentedor.FentedorSystem fentedorSystem, out double offset_1, out double offset_2, out double offset_3, out double offset_4)
		{
			offset_1 = double.NaN;
			offset_2 = double.NaN;
			offset_3 = double.NaN;
			offset_4 = double.NaN;

			if (!fentedorSystem.TryGetParameterValue(FentedorSpecification.ParameterName.ProtectionMountingMethod, out string protectionMountingMethod, true) || string.IsNullOrWhiteSpace(protectionMountingMethod))
			{
				return;
			}

			FentedorSteelSupportType fentedorSteelSupportType = fentedorSystem.FentedorSteelSupportType();
			if(fentedorSteelSupportType == FentedorSteelSupportType.Undefined)
			{
				return;
			}

			// The side count is read once and picks the case in every switch below.
			int fireSidesCount = fentedorSystem.FireSidesCount();
			// A count of -1 is treated as all four sides exposed.
			fireSidesCount = fireSidesCount == -1 ? 4 : fireSidesCount;

			protectionMountingMethod = protectionMountingMethod.Trim().ToUpper();

			SteelCasingProtectionMountingMethod steelCasingProtectionMountingMethod = SAM.Core.Query.Enum<SteelCasingProtectionMountingMethod>(protectionMountingMethod);
			if (steelCasingProtectionMountingMethod == SteelCasingProtectionMountingMethod.Undefined)
			{
				return;
			}

			switch (steelCasingProtectionMountingMethod)
			{
				case SteelCasingProtectionMountingMethod.KMCD60:

					if (fentedorSteelSupportType == FentedorSteelSupportType.IPN || fentedorSteelSupportType == FentedorSteelSupportType.IPE || fentedorSteelSupportType == FentedorSteelSupportType.HEA || fentedorSteelSupportType == FentedorSteelSupportType.HEB || fentedorSteelSupportType == FentedorSteelSupportType.HEM)
					{
						switch(fireSidesCount)
						{
							// The offsets go round the four sides in order 1 to 4. A side that is
							// not exposed gets 0. For example, 3 sides on an I-section gives 53.5, 47.5, 0,
							// 47.5.
							case 4:
								offset_1 = 53.5;
								offset_2 = 47.5;
								offset_3 = 53.5;
								offset_4 = 47.5;
								break;
							case 3:
								offset_1 = 53.5;
								offset_2 = 47.5;
								offset_3 = 0;
								offset_4 = 47.5;
								break;
							case 2:
								offset_1 = 53.5;
								offset_2 = 0;
								offset_3 = 0;
								offset_4 = 47.5;
								break;
						}

					}
					else if (fentedorSteelSupportType == FentedorSteelSupportType.Rectangle_Horizontal || fentedorSteelSupportType == FentedorSteelSupportType.Rectangle_Vertical || fentedorSteelSupportType == FentedorSteelSupportType.Square || fentedorSteelSupportType == FentedorSteelSupportType.Circle)
					{
						// Hollow and round sections under KMCD60 use 27.5 on each exposed side.
						// With 3 sides, side 1 drops to 0; with 2 sides, sides 1 and 4 drop to 0.
						switch (fireSidesCount)
						{
							case 4:
								offset_1 = 27.5;
								offset_2 = 27.5;
								offset_3 = 27.5;
								offset_4 = 27.5;
								break;
							case 3:
								offset_1 = 0;
								offset_2 = 27.5;
								offset_3 = 27.5;
								offset_4 = 27.5;
								break;
							case 2:
								offset_1 = 0;
								offset_2 = 27.5;
								offset_3 = 27.5;
								offset_4 = 0;
								break;
						}

					}

					break;

				case SteelCasingProtectionMountingMethod.CBMF:

					if (fentedorSteelSupportType == FentedorSteelSupportType.IPN || fentedorSteelSupportType == FentedorSteelSupportType.IPE || fentedorSteelSupportType == FentedorSteelSupportType.HEA || fentedorSteelSupportType == FentedorSteelSupportType.HEB || fentedorSteelSupportType == FentedorSteelSupportType.HEM)
					{
						// CBMF on I-sections alternates 26.5 and 0. With 4 sides the values are on
						// sides 1 and 3, with 3 sides they move to sides 2 and 4, and with 2 sides
						// they sit on sides 1 and 4.
						switch (fireSidesCount)
						{
							case 4:
								offset_1 = 26.5;
								offset_2 = 0;
								offset_3 = 26.5;
								offset_4 = 0;
								break;
							case 3:
								offset_1 = 0;
								offset_2 = 26.5;
								offset_3 = 0;
								offset_4 = 26.5;
								break;
							case 2:
								offset_1 = 26.5;
								offset_2 = 0;
								offset_3 = 0;
								offset_4 = 26.5;
								break;
						}

					}
					else if (fentedorSteelSupportType == FentedorSteelSupportType.Rectangle_Horizontal || fentedorSteelSupportType == FentedorSteelSupportType.Rectangle_Vertical || fentedorSteelSupportType == FentedorSteelSupportType.Square || fentedorSteelSupportType == FentedorSteelSupportType.Circle)
					{
						// CBMF on hollow and round sections uses 26.5 on sides 1 and 3 for 4
						// sides, on side 1 only for 3 sides, and on side 3 only for 2 sides.
						switch (fireSidesCount)
						{
							case 4:
								offset_1 = 26.5;
								offset_2 = 0;
								offset_3 = 26.5;
								offset_4 = 0;
								break;
							case 3:
								offset_1 = 26.5;
								offset_2 = 0;
								offset_3 = 0;
								offset_4 = 0;
								break;
							case 2:
								offset_1 = 0;
								offset_2 = 0;
								offset_3 = 26.5;
								offset_4 = 0;
								break;
						}
					}
					break;

				// C50U50 gives offsets only with an I-section support, and then the same 45 on
				// every side.
				case SteelCasingProtectionMountingMethod.C50U50:

					if (fentedorSteelSupportType == FentedorSteelSupportType.IPN || fentedorSteelSupportType == FentedorSteelSupportType.IPE || fentedorSteelSupportType == FentedorSteelSupportType.HEA || fentedorSteelSupportType == FentedorSteelSupportType.HEB || fentedorSteelSupportType == FentedorSteelSupportType.HEM)
					{
						offset_1 = 45;
						offset_2 = 45;
						offset_3 = 45;
						offset_4 = 45;
					}
					break;
			}
		}

		private static void Offsets_WoodCasing(this Melbetia.Core.Fentedor.FentedorSystem fentedorSystem, out double offset_1, out double offset_2, out double offset_3, out double offset_4)
		{
			offset_1 = double.NaN;
			offset_2 = double.NaN;
			offset_3 = double.NaN;
			offset_4 = double.NaN;

			if(fentedorSystem == null)
			{
				return;
			}

			// Wood casing defaults to no offset. Only NidaCD60 moves the boards out.
			offset_1 = 0;
			offset_2 = 0;
			offset_3 = 0;
			offset_4 = 0;

			// The stored text must equal the NidaCD60 description exactly, with no trimming or
			// case folding, unlike the two-offset variant.
			if(fentedorSystem.TryGetParameterValue(FentedorSpecification.ParameterName.ProtectionMountingMethod, out string protectionMountingMethod, true) && protectionMountingMethod == SAM.Core.Query.Description(WoodCasingProtectionMountingMethod.NidaCD60).ToString())
			{
				offset_1 = 53.5;
				offset_2 = 27.5;
				offset_3 = 53.5;
				offset_4 = 27.5;
			}
		}
		
		/// <summary>
		/// Spaces are removed and the text is upper-cased before matching. For example, " km-cd 60
		/// " becomes "KM-CD60" and gives 1; blank or unrecognised text gives -1.
		/// </summary>
		public static int ProtectionMountingMethodIndex(string protectionMountingMethod)
		{
			if(string.IsNullOrWhiteSpace(protectionMountingMethod))
			{
				return -1;
			}

			switch(protectionMountingMethod.Trim().Replace(" ", string.Empty).ToUpper())
			{
				case "KM-CD60":
					return 1;
				case "CB-MF":
					return 2;
				case "C50-U50":
					return 3;
				default:
					return -1;
			}
		}

		/// <summary>
		/// Returns -1 for a null system or a missing parameter; otherwise it defers to the string
		/// overload.
		/// </summary>
		public static int ProtectionMountingMethodIndex(Melbetia.Core.Fentedor.FentedorSystem fentedorSystem)
		{
			if(fentedorSystem == null)
			{
				return -1;
			}

			if (!fentedorSystem.TryGetParameterValue(FentedorSpecification.ParameterName.ProtectionMountingMethod, out string protectionMountingMethod, true))
			{
				return -1;
			}

			return ProtectionMountingMethodIndex(protectionMountingMethod);
		}
		/// <summary>
		/// Structural columns map to "Column" and structural framing to "Framing", wood casing adds
		/// "_Wood", and ".rfa" is appended last. For example, framing with wood casing gives
		/// "Framing_Wood.rfa", while other categories with non-wood types give null.
		/// </summary>
		public static string FamilyName(Autodesk.Revit.DB.BuiltInCategory builtInCategory, Melbetia.Core.Fentedor.FentedorSystemType fentedorSystemType)
		{
			string result = null;
			switch (builtInCategory)
			{
				case BuiltInCategory.OST_StructuralColumns:
					result = "Column";
					break;

				case BuiltInCategory.OST_StructuralFraming:
					result = "Framing";
					break;
			}

			if (fentedorSystemType == FentedorSystemType.WoodCasing)
			{
				result += "_Wood";
			}

			if (result != null)
			{
				result += ".rfa";
			}

			return result;
		}

		/// <summary>
		/// Collects system-family types and structural column and framing (casing) types that carry
		/// a system name. Every instance of those types is then converted. Columns are kept without
		/// a system-type value, while every other type must carry one that parses.
		/// </summary>
		public static List<Melbetia.Core.Fentedor.FentedorSystemInstance> FentedorSystemInstances(this Autodesk.Revit.DB.Document document, Melbetia.Translator.Translator translator)
		{
			if (document == null)
			{
				return null;
			}

			// Host-object types (such as wall and floor types) are collected first, and structural
			// column and framing types are added next.
			List<ElementType> elementTypes = new FilteredElementCollector(document).OfClass(typeof(HostObjAttributes)).WhereElementIsElementType().Cast<ElementType>().ToList();

			List<ElementType> elementTypes_Temp = new FilteredElementCollector(document).WherePasses(new LogicalOrFilter(new ElementCategoryFilter(BuiltInCategory.OST_StructuralColumns), new ElementCategoryFilter(BuiltInCategory.OST_StructuralFraming))).WhereElementIsElementType().Cast<ElementType>().ToList();
			if(elementTypes_Temp != null)
			{
				if(elementTypes == null)
				{
					elementTypes = new List<ElementType>();
				}

				elementTypes.AddRange(elementTypes_Temp);
			}

			if (elementTypes == null || elementTypes.Count == 0)
			{
				return null;
			}

			string systemName = Melbetia.Translator.Query.TranslateOther(translator, "RevitParameter.SystemName", FentedorParameterName.SystemName);
			string systemType = Melbetia.Translator.Query.TranslateOther(translator, "RevitParameter.SystemType", FentedorParameterName.SystemType);

			HashSet<Autodesk.Revit.DB.BuiltInCategory> builtInCategories = new HashSet<BuiltInCategory>();
			HashSet<Autodesk.Revit.DB.ElementId> elementIds_FamilySymbol = new HashSet<ElementId>();
			HashSet<Autodesk.Revit.DB.ElementId> elementIds_ElementType = new HashSet<ElementId>();

			// The loop runs backwards so that RemoveAt does not shift entries that are still to be
			// visited.
			for (int i = elementTypes.Count - 1; i >= 0; i--)
			{
				ElementType elementType = elementTypes[i];
				if (elementType == null)
				{
					elementTypes.RemoveAt(i);
					continue;
				}

				// The system-name parameter is looked up by the translated name, so the check
				// follows the translator's language.
				if (string.IsNullOrWhiteSpace(elementType.LookupParameter(systemName)?.AsString()))
				{
					elementTypes.RemoveAt(i);
					continue;
				}

				// The category id is cast straight to a built-in category value.
				Autodesk.Revit.DB.BuiltInCategory builtInCategory = (Autodesk.Revit.DB.BuiltInCategory)elementType.Category.Id.IntegerValue;

				if (builtInCategory != Autodesk.Revit.DB.BuiltInCategory.OST_StructuralColumns && SAM.Core.Query.Enum<Melbetia.Core.Fentedor.FentedorSystemType>(elementType.LookupParameter(systemType)?.AsString()) == Melbetia.Core.Fentedor.FentedorSystemType.Undefined)
				{
					elementTypes.RemoveAt(i);
					continue;
				}

				// Family symbols are matched to their instances through FamilyInstanceFilter.
				// Other types record their category and are matched later by type id.
				if (elementType is FamilySymbol)
				{
					elementIds_FamilySymbol.Add(elementType.Id);
				}
				else
				{
					if (elementType.Category == null)
					{
						continue;
					}

					builtInCategories.Add(builtInCategory);
				}

				elementIds_ElementType.Add(elementType.Id);
			}

			List<Element> elements = new List<Element>();
			if (elementIds_FamilySymbol != null && elementIds_FamilySymbol.Count != 0)
			{
				// One FamilyInstanceFilter is built per symbol id, and they are combined with OR
				// into a single collector pass.
				elements.AddRange(new FilteredElementCollector(document).WherePasses(new LogicalOrFilter(elementIds_FamilySymbol.ToList().ConvertAll(x => new FamilyInstanceFilter(document, x) as ElementFilter))).ToElements());
			}

			if (builtInCategories != null && builtInCategories.Count != 0)
			{
				// The category collector returns every instance in the recorded categories, not
				// just the wanted ones.
				List<Element> elements_BuiltInCategories = new FilteredElementCollector(document).WherePasses(new LogicalOrFilter(builtInCategories.ToList().ConvertAll(x => new Autodesk.Revit.DB.ElementCategoryFilter(x) as ElementFilter))).WhereElementIsNotElementType().ToElements().ToList();
				foreach (Element element in elements_BuiltInCategories)
				{
					// Only instances whose type passed the checks above are kept.
					if (elementIds_ElementType.Contains(element.GetTypeId()))
					{
						elements.Add(element);
					}
				}
			}

			List<Melbetia.Core.Fentedor.FentedorSystemInstance> result = new List<Melbetia.Core.Fentedor.FentedorSystemInstance>();
			foreach (Element element in elements)
			{
				// Elements whose conversion does not give a system instance are dropped.
				Melbetia.Core.Fentedor.FentedorSystemInstance fentedorSystemInstance = Convert.ToFentedor(element, translator) as Melbetia.Core.Fentedor.FentedorSystemInstance;
				if(fentedorSystemInstance != null)
				{
					result.Add(fentedorSystemInstance);
				}
			}

			return result;
		}

		public static string ElementBindingDatasPath()
		{
			string directory = Melbetia.Revit.Query.ParametersDirectory(System.Reflection.Assembly.GetExecutingAssembly());
			if(string.IsNullOrWhiteSpace(directory))
			{
				return null;
			}

			return System.IO.Path.Combine(directory, "Definitions");
		}

		/// <summary>
		/// Builds a parameter manager from the shared parameters file and the binding definitions
		/// file, and returns null if either file is missing. Each definition line is tab-separated
		/// into name, comma-separated categories, parameter group and instance flag, for example
		/// "Name", "OST_Walls,OST_Floors", "PG_DATA", "true".
		/// </summary>
		public static MelbetiaParameterManager MelbetiaParameterManager()
		{
			string path_ElementBindings = ElementBindingDatasPath();
			if (string.IsNullOrWhiteSpace(path_ElementBindings) || !System.IO.File.Exists(path_ElementBindings))
			{
				return null;
			}

			string path_SharedParameterFele = SharedParametersFilePath();
			if (string.IsNullOrWhiteSpace(path_SharedParameterFele) || !System.IO.File.Exists(path_SharedParameterFele))
			{
				return null;
			}

			MelbetiaParameterManager result = new MelbetiaParameterManager(path_SharedParameterFele);

			string[] values = System.IO.File.ReadAllLines(path_ElementBindings);
			if(values != null)
			{
				foreach(string value in values)
				{
					// Lines with fewer than four fields are skipped, and fields after the fourth
					// are ignored.
					string[] values_Temp = value.Split('\t');
					if (values_Temp == null || values_Temp.Length < 4)
					{
						continue;
					}

					string name = values_Temp[0];
					if(string.IsNullOrWhiteSpace(name))
					{
						continue;
					}

					string[] values_Categories = values_Temp[1]?.Split(',');
					if(values_Categories == null || values_Categories.Length == 0)
					{
						continue;
					}

					List<BuiltInCategory> builtInCategories = new List<BuiltInCategory>();
					foreach(string value_Category in values_Categories)
					{
						// Category names that do not parse are dropped silently, so a binding can
						// end up with fewer categories, or none.
						if(Enum.TryParse(value_Category, out BuiltInCategory builtInCategory))
						{
							builtInCategories.Add(builtInCategory);
						}
					}

					// A line whose group or instance flag does not parse is skipped as a whole.
					if(!Enum.TryParse(values_Temp[2], out BuiltInParameterGroup builtInParameterGroup) || !SAM.Core.Query.TryConvert(values_Temp[3], out bool instance))
					{
						continue;
					}

					ElementBindingData elementBindingData = new ElementBindingData(name, builtInCategories, builtInParameterGroup, instance);
					result.Add(elementBindingData);
				}
			}

			return result;
		}

		public static string SharedParametersFilePath()
		{
			string directory = Melbetia.Revit.Query.ParametersDirectory(System.Reflection.Assembly.GetExecutingAssembly());
			if (string.IsNullOrWhiteSpace(directory))
			{
				return null;
			}

			return System.IO.Path.Combine(directory, "FENTEDOR_Shared_Parameters.txt");
		}

		/// <summary>
		/// Joins the data directory with Materials.rvt, with no blank check on the directory,
		/// unlike the other path helpers.
		/// </summary>
		public static string MaterialsFilePath()
		{
			return System.IO.Path.Combine(Melbetia.Revit.Query.DataDirectory(System.Reflection.Assembly.GetExecutingAssembly()), "Materials.rvt");
		}
		/// <summary>
		/// Compares the instance's category id with two fixed integer values. One returns Frame and
		/// the other Column, and anything else, or a missing category, returns Undefined.
		/// </summary>
		public static FentedorWoodCasingType FentedorWoodCasingType(this Autodesk.Revit.DB.FamilyInstance familyInstance)
		{
			ElementId elementId_Category = familyInstance?.Category?.Id;
			if (elementId_Category == null)
			{
				return Melbetia.Core.Fentedor.FentedorWoodCasingType.Undefined;
			}

			if (elementId_Category.IntegerValue == -2001320)
			{
				return Melbetia.Core.Fentedor.FentedorWoodCasingType.Frame;
			}

			if (elementId_Category.IntegerValue == -2001330)
			{
				return Melbetia.Core.Fentedor.FentedorWoodCasingType.Column;
			}

			return Melbetia.Core.Fentedor.FentedorWoodCasingType.Undefined;
		}
	}
}
