/*
 * Static helpers that find folders next to the running assembly or under the temp path, and that
 * read the geometry of a section. MelbetiaProfileShape sorts a section by comparing its polygon
 * with its rectangle. DisplayDimensions and OffsetVector2Ds branch on that result, and
 * OffsetVector3Ds carries the OffsetVector2Ds result into an extrusion's plane. Quantity helpers
 * round amounts, rounding piece counts up to whole numbers.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System;

namespace Melbetia.Core
{
    public static class Query
    {
        /// <summary>
        /// Looks first for directoryName inside the assembly's own folder, then inside that
        /// folder's parent. It returns null if neither exists, unless includeNotExisting is true,
        /// in which case the parent-based path is returned unchecked.
        /// </summary>
        public static string Directory(Assembly assembly, string directoryName, bool includeNotExisting = false)
        {
            if (string.IsNullOrWhiteSpace(directoryName) || assembly == null)
                return null;

            string assemblyLocation = assembly.Location;
            if (string.IsNullOrWhiteSpace(assemblyLocation))
                return null;

            string directoryLocation = Path.GetDirectoryName(assemblyLocation);
            if (string.IsNullOrWhiteSpace(directoryLocation))
                return null;

            string result = Path.Combine(directoryLocation, directoryName);

            if (System.IO.Directory.Exists(result))
                return result;

            result = Path.Combine(Path.GetDirectoryName(directoryLocation), directoryName);
            if (includeNotExisting || System.IO.Directory.Exists(result))
                return result;

            return null;
        }

        /// <summary>
        /// Every output starts as NaN. A missing polygon leaves all three NaN. A missing rectangle
        /// leaves width and height NaN while area keeps the unrounded polygon area.
        /// </summary>
        public static void DisplayDimensions(this MelbetiaSection2D melbetiaSection2D, out double width, out double height, out double area)
        {
            width = double.NaN;
            height = double.NaN;
            area = double.NaN;

            SAM.Geometry.Planar.Polygon2D polygon2D = melbetiaSection2D?.Polygon2D;
            if (polygon2D == null)
                return;

            area = polygon2D.GetArea();
            if (double.IsNaN(area))
                return;

            SAM.Geometry.Planar.Rectangle2D rectangle2D = melbetiaSection2D.GetRectangle2D();
            if (rectangle2D == null)
                return;

            width = rectangle2D.Width;
            height = rectangle2D.Height;

            area = SAM.Core.Query.Round(area, 0.001);
            width = SAM.Core.Query.Round(width, 0.001);
            height = SAM.Core.Query.Round(height, 0.001);

            MelbetiaProfileShape melbetiaProfileShape = melbetiaSection2D.MelbetiaProfileShape();
            // For Square and Rectangle the area is replaced by the product of the rounded sides,
            // so it matches the displayed sizes. For Other, width and height come from
            // TryGetDimensions. Circle and Undefined keep the polygon area.
            switch(melbetiaProfileShape)
            {
                case Core.MelbetiaProfileShape.Square:
                case Core.MelbetiaProfileShape.Rectangle:
                    area = width * height;
                    break;
                case Core.MelbetiaProfileShape.Other:
                    if(polygon2D.TryGetDimensions(out double width_Polygon2D, out double height_Polygon2D))
                    {
                        width = width_Polygon2D;
                        height = height_Polygon2D;
                    }
                    break;
            }

            // Area is cut to four decimals and sides to three, e.g. area 0.0123456 becomes
            // 123.456, rounds to 123, and gives 0.0123.
            area = Math.Round(area * 100 * 100) / 10000;
            width = Math.Round(width * 1000) / 1000;
            height = Math.Round(height * 1000) / 1000;
        }

        /// <summary>
        /// Uses code page 1250 when the runtime can supply it. Any exception from GetEncoding is
        /// swallowed and Encoding.Default is returned instead.
        /// </summary>
        public static Encoding Encoding()
        {
            try
            {
                return System.Text.Encoding.GetEncoding(1250);
            }
            catch { }

            return System.Text.Encoding.Default;
        }

        /// <summary>
        /// Returns Undefined when there is no polygon or rectangle. Otherwise it runs three tests
        /// in order: how far the polygon reaches along the rectangle's axes, then how its perimeter
        /// compares with the rectangle's, then the ratio of the rectangle's sides.
        /// </summary>
        public static MelbetiaProfileShape MelbetiaProfileShape(this MelbetiaSection2D melbetiaSection2D)
        {
            SAM.Geometry.Planar.Polygon2D polygon2D = melbetiaSection2D?.Polygon2D;
            if (polygon2D == null)
                return Core.MelbetiaProfileShape.Undefined;

            SAM.Geometry.Planar.Rectangle2D rectangle2D = melbetiaSection2D.GetRectangle2D();
            if (rectangle2D == null)
                return Core.MelbetiaProfileShape.Undefined;

            SAM.Geometry.Planar.Point2D point2D = rectangle2D.GetCentroid();
            double length = Math.Max(rectangle2D.Width, rectangle2D.Height);
            // Each line runs through the rectangle's centroid and reaches the longer side's length
            // in both directions, so it always extends past the rectangle.
            SAM.Geometry.Planar.Segment2D segment2D_Width = new SAM.Geometry.Planar.Segment2D(point2D.GetMoved(rectangle2D.WidthDirection * length), point2D.GetMoved(rectangle2D.WidthDirection.GetNegated() * length));
            SAM.Geometry.Planar.Segment2D segment2D_Height = new SAM.Geometry.Planar.Segment2D(point2D.GetMoved(rectangle2D.HeightDirection * length), point2D.GetMoved(rectangle2D.HeightDirection.GetNegated() * length));

            SAM.Geometry.Planar.Point2D point2D_1;
            SAM.Geometry.Planar.Point2D point2D_2;

            // The largest gap between the points where each line crosses the polygon is taken as
            // the polygon's reach along that axis.
            double distance_width_polygon2D = SAM.Geometry.Planar.Query.MaxDistance(SAM.Geometry.Planar.Query.Intersections(segment2D_Width, polygon2D, 1e-06), out point2D_1, out point2D_2);
            double distance_height_polygon2D = SAM.Geometry.Planar.Query.MaxDistance(SAM.Geometry.Planar.Query.Intersections(segment2D_Height, polygon2D, 1e-06), out point2D_1, out point2D_2);

            double distance_width_height = rectangle2D.Width + rectangle2D.Height;
            double distance_width_height_polygon2D = distance_width_polygon2D + distance_height_polygon2D;
            double error = Math.Abs(distance_width_height_polygon2D - distance_width_height) / Math.Max(distance_width_height_polygon2D, distance_width_height);

            // A polygon that falls short of its rectangle through the centre is Other. For
            // example, an L of 1 by 1 with legs 0.2 thick, in a 1 by 1 rectangle, reaches 0.2 on
            // each axis. That gives an error of (2 − 0.4) / 2 = 0.8.
            if (error > 0.05)
                return Core.MelbetiaProfileShape.Other;

            double length_polygon2D = polygon2D.GetLength();
            double length_rectangle2D = rectangle2D.GetLength();

            error = Math.Abs((length_polygon2D - length_rectangle2D) / Math.Max(length_polygon2D, length_rectangle2D));
            // A circle of diameter 1 passes the first test with reaches 1 and 1. Its perimeter
            // 3.1416 against the square's 4 gives an error of about 0.215, so it is Circle.
            if (error > 0.05)
                return Core.MelbetiaProfileShape.Circle;

            error = Math.Abs((rectangle2D.Width - rectangle2D.Height) / Math.Max(rectangle2D.Width, rectangle2D.Height));

            // Sides within 1% of each other count as Square, e.g. 1.0 by 0.995.
            if (error < 0.01)
                return Core.MelbetiaProfileShape.Square;

            return Core.MelbetiaProfileShape.Rectangle;
        }

        public static string MediaDirectory(Assembly assembly)
        {
            return Directory(assembly, "Media");
        }

        /// <summary>
        /// Returns false with both vectors null when there is no rectangle or the shape is
        /// Undefined. Circle, Square and Rectangle return the rectangle's own width and height
        /// directions.
        /// </summary>
        public static bool OffsetVector2Ds(this MelbetiaSection2D melbetiaSection2D, out SAM.Geometry.Planar.Vector2D vector2D_1, out SAM.Geometry.Planar.Vector2D vector2D_2)
        {
            vector2D_1 = null;
            vector2D_2 = null;

            SAM.Geometry.Planar.Rectangle2D rectangle2D = melbetiaSection2D?.GetRectangle2D();
            if (rectangle2D == null)
                return false;

            MelbetiaProfileShape melbetiaProfileShape = melbetiaSection2D.MelbetiaProfileShape();
            switch(melbetiaProfileShape)
            {
                case Core.MelbetiaProfileShape.Undefined:
                    return false;
                
                // For Other, the vectors are unit vectors from the rectangle's centroid to the
                // midpoints of rectangle segments 0 and 1.
                case Core.MelbetiaProfileShape.Other:
                    List<SAM.Geometry.Planar.Segment2D> segment2Ds = rectangle2D.GetSegments();
                    if (segment2Ds == null || segment2Ds.Count < 2)
                        return false;

                    SAM.Geometry.Planar.Point2D point2D = rectangle2D.GetCentroid();
                    if (point2D == null)
                        return false;

                    SAM.Geometry.Planar.Polygon2D polygon2D = melbetiaSection2D.Polygon2D;

                    SAM.Geometry.Planar.Point2D point2D_1 = segment2Ds[0].Mid();
                    SAM.Geometry.Planar.Point2D point2D_2 = segment2Ds[1].Mid();

                    // The points are swapped when needed, so that vector2D_1 points to the
                    // midpoint lying farther from the polygon.
                    if (polygon2D.Distance(point2D_1) < polygon2D.Distance(point2D_2))
                    {
                        SAM.Geometry.Planar.Point2D point2D_temp = point2D_1;
                        point2D_1 = point2D_2;
                        point2D_2 = point2D_temp;
                    }

                    vector2D_1 = new SAM.Geometry.Planar.Vector2D(point2D, point2D_1).Unit;
                    vector2D_2 = new SAM.Geometry.Planar.Vector2D(point2D, point2D_2).Unit;

                    break;

                default:
                    vector2D_1 = rectangle2D.WidthDirection;
                    vector2D_2 = rectangle2D.HeightDirection;
                    break;
            }

            return true;
        }

        /// <summary>
        /// Returns false when the extrusion, its plane, its section or the 2D vectors are missing.
        /// Otherwise both 2D vectors are converted into 3D directions within the extrusion's plane.
        /// </summary>
        public static bool OffsetVector3Ds(this MelbetiaExtrusion melbetiaExtrusion, out SAM.Geometry.Spatial.Vector3D vector3D_1, out SAM.Geometry.Spatial.Vector3D vector3D_2)
        {
            vector3D_1 = null;
            vector3D_2 = null;

            SAM.Geometry.Spatial.Plane plane = melbetiaExtrusion?.Plane;
            if (plane == null)
                return false;

            MelbetiaSection2D melbetiaSection2D = melbetiaExtrusion.MelbetiaSection2D;
            if (melbetiaSection2D == null || !melbetiaSection2D.OffsetVector2Ds(out SAM.Geometry.Planar.Vector2D vector2D_1, out SAM.Geometry.Planar.Vector2D vector2D_2))
                return false;

            vector3D_1 = SAM.Geometry.Spatial.Query.Convert(plane, vector2D_1);
            vector3D_2 = SAM.Geometry.Spatial.Query.Convert(plane, vector2D_2);

            return true;
        }

        public static bool Piece(this MelbetiaQuantity melbetiaQuantity)
        {
            if (melbetiaQuantity == null)
                return false;

            string unit = melbetiaQuantity.Unit;
            if (string.IsNullOrWhiteSpace(unit))
                return false;

            // The unit is upper-cased and trimmed before the prefix test, so " szt." counts as a
            // piece unit.
            return unit.ToUpper().Trim().StartsWith("SZT");
        }

        public static string ResourcesDirectory(Assembly assembly)
        {
            return Directory(assembly, "Resources");
        }

        public static double RoundedQuantity(this MelbetiaQuantity melbetiaQuantity, double tolerance = 0.01)
        {
            if (melbetiaQuantity == null)
                return double.NaN;

            double quantity = melbetiaQuantity.Quantity;
            if (double.IsNaN(quantity))
                return double.NaN;

            // Piece quantities round up to the next whole number, e.g. 2.1 becomes 3. Other
            // quantities go to SAM.Core.Query.Round with the tolerance, 0.01 by default.
            if (Piece(melbetiaQuantity))
                return Math.Ceiling(quantity);
            else
                return SAM.Core.Query.Round(quantity, tolerance);
        }

        public static string SpecyficationDirectory(Assembly assembly)
        {
            return Directory(assembly, "Specification");
        }

        /// <summary>
        /// Returns a "Melbetia" folder under the system temp path, optionally with a subfolder;
        /// null if the temp path is blank or missing.
        /// </summary>
        public static string TemporaryDirectory(bool create = true, string subDirectoryName = null)
        {
            // A null, blank or non-existing temp path yields null.
            string result = Path.GetTempPath();
            if (string.IsNullOrWhiteSpace(result) || !System.IO.Directory.Exists(result))
                return null;

            DirectoryInfo directoryInfo = new DirectoryInfo(result);
            // When the temp folder's last name contains a hyphen, its parent is used instead, so
            // the "Melbetia" folder is created one level up.
            if (directoryInfo.Name.Contains("-"))
                result = directoryInfo.Parent.FullName;

            result = Path.Combine(result, "Melbetia");

            // With create set to false the returned path may not exist on disk.
            if (create && !System.IO.Directory.Exists(result))
                System.IO.Directory.CreateDirectory(result);

            if (subDirectoryName != null)
            {
                result = Path.Combine(result, subDirectoryName);
                if (create && !System.IO.Directory.Exists(result))
                    System.IO.Directory.CreateDirectory(result);
            }

            return result;
        }

        /// <summary>
        /// Returns false with NaN outputs when there is no polygon or no rectangle can be built.
        /// Otherwise it measures the polygon's reach along lines through the centroid, as
        /// MelbetiaProfileShape does.
        /// </summary>
        public static bool TryGetDimensions(this SAM.Geometry.Planar.Polygon2D polygon2D, out double width, out double height)
        {
            width = double.NaN;
            height = double.NaN;
            if (polygon2D == null)
                return false;

            SAM.Geometry.Planar.Rectangle2D rectangle2D = SAM.Geometry.Planar.Create.Rectangle2D(polygon2D, 1e-06);
            if (rectangle2D == null)
                return false;

            SAM.Geometry.Planar.Point2D point2D = rectangle2D.GetCentroid();
            double length = Math.Max(rectangle2D.Width, rectangle2D.Height);
            SAM.Geometry.Planar.Segment2D segment2D_Width = new SAM.Geometry.Planar.Segment2D(point2D.GetMoved(rectangle2D.WidthDirection * length), point2D.GetMoved(rectangle2D.WidthDirection.GetNegated() * length));
            SAM.Geometry.Planar.Segment2D segment2D_Height = new SAM.Geometry.Planar.Segment2D(point2D.GetMoved(rectangle2D.HeightDirection * length), point2D.GetMoved(rectangle2D.HeightDirection.GetNegated() * length));

            SAM.Geometry.Planar.Point2D point2D_1;
            SAM.Geometry.Planar.Point2D point2D_2;

            double distance_1 = SAM.Geometry.Planar.Query.MaxDistance(SAM.Geometry.Planar.Query.Intersections(segment2D_Width, polygon2D, 1e-06), out point2D_1, out point2D_2);
            double distance_2 = SAM.Geometry.Planar.Query.MaxDistance(SAM.Geometry.Planar.Query.Intersections(segment2D_Height, polygon2D, 1e-06), out point2D_1, out point2D_2);

            // The rectangle's sides keep their order when the reach along the width direction is
            // the shorter one. Otherwise, and on a tie, width and height are swapped.
            if (distance_1 < distance_2)
            {
                width = rectangle2D.Width;
                height = rectangle2D.Height;
            }
            else
            {
                width = rectangle2D.Height;
                height = rectangle2D.Width;
            }

            return true;
        }
    }
}
