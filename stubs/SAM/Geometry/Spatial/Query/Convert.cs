// Stand-in for SAM.Geometry.Spatial.Query.Convert (SAM, which no registry serves): between 3D and a plane's 2D coordinates.
using SAM.Geometry.Planar;
using System.Linq;

namespace SAM.Geometry.Spatial
{
    public static partial class Query
    {
        public static Point3D Convert(this Plane plane, Point2D point2D)
        {
            return point2D == null ? null : (Point3D)plane.Origin.GetMoved(plane.AxisX * point2D.X + plane.AxisY * point2D.Y);
        }

        /// <summary>
        /// The 2D coordinates of the point projected onto the plane.
        /// </summary>
        public static Point2D Convert(this Plane plane, Point3D point3D)
        {
            if (point3D == null)
                return null;

            Vector3D vector3D = new Vector3D(plane.Origin, point3D);
            return new Point2D(vector3D.DotProduct(plane.AxisX), vector3D.DotProduct(plane.AxisY));
        }

        public static Vector3D Convert(this Plane plane, Vector2D vector2D)
        {
            return vector2D == null ? null : plane.AxisX * vector2D.X + plane.AxisY * vector2D.Y;
        }

        public static Vector2D Convert(this Plane plane, Vector3D vector3D)
        {
            return vector3D == null ? null : new Vector2D(vector3D.DotProduct(plane.AxisX), vector3D.DotProduct(plane.AxisY));
        }

        /// <summary>
        /// The face's edges projected onto the plane, in its 2D coordinates.
        /// </summary>
        public static Face2D Convert(this Plane plane, Face3D face3D)
        {
            if (face3D == null)
                return null;

            System.Collections.Generic.List<Polygon2D> polygon2Ds = face3D.GetEdge3Ds().ConvertAll(x => new Polygon2D(x.GetPoints().ConvertAll(y => plane.Convert(y))));
            return new Face2D(polygon2Ds[0], polygon2Ds.Skip(1));
        }

        public static Rectangle3D Convert(this Plane plane, Rectangle2D rectangle2D)
        {
            return rectangle2D == null ? null : new Rectangle3D(plane, rectangle2D);
        }

        /// <summary>
        /// The rectangle projected onto the plane, in its 2D coordinates.
        /// </summary>
        public static Rectangle2D Convert(this Plane plane, Rectangle3D rectangle3D)
        {
            if (rectangle3D == null)
                return null;

            return new Rectangle2D(plane.Convert(rectangle3D.Origin), rectangle3D.Width, rectangle3D.Height, plane.Convert(rectangle3D.WidthDirection).Unit, plane.Convert(rectangle3D.HeightDirection).Unit);
        }

        /// <summary>
        /// The part of the vector lying in the plane.
        /// </summary>
        public static Vector3D Project(this Plane plane, Vector3D vector3D)
        {
            Vector3D normal = plane.Normal;
            return vector3D + normal * -normal.DotProduct(vector3D);
        }
    }
}
