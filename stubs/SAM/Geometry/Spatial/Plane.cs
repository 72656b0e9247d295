// Stand-in for SAM.Geometry.Spatial.Plane (SAM, which no registry serves).
using System.Collections.Generic;

namespace SAM.Geometry.Spatial
{
    /// <summary>
    /// Plane through Origin with a unit Normal. AxisX and AxisY give its own 2D coordinates: AxisX is horizontal
    /// (WorldZ x Normal) unless the plane is horizontal, when it is WorldX; AxisY is Normal x AxisX.
    /// </summary>
    public class Plane : ISAMGeometry3D
    {
        private Point3D origin;
        private Vector3D normal;
        private Vector3D axisX;
        private Vector3D axisY;

        public Plane(Point3D origin, Vector3D normal)
        {
            this.origin = origin;
            this.normal = normal.Unit;

            axisX = Vector3D.WorldZ.CrossProduct(this.normal);
            axisX = axisX.Length < 1e-9 ? Vector3D.WorldX : axisX.Unit;
            axisY = this.normal.CrossProduct(axisX).Unit;
        }

        public Plane(Plane plane)
            : this(plane, plane.origin)
        {
        }

        /// <summary>
        /// The plane moved to a new origin, keeping its normal and axes.
        /// </summary>
        public Plane(Plane plane, Point3D origin)
        {
            this.origin = origin;
            normal = plane.normal;
            axisX = plane.axisX;
            axisY = plane.axisY;
        }

        public Point3D Origin
        {
            get
            {
                return origin;
            }
        }

        public Vector3D Normal
        {
            get
            {
                return normal * 1;
            }
        }

        public Vector3D AxisX
        {
            get
            {
                return axisX * 1;
            }
        }

        public Vector3D AxisY
        {
            get
            {
                return axisY * 1;
            }
        }

        /// <summary>
        /// Distance of point3D from the plane, positive on the side the normal points to.
        /// </summary>
        internal double SignedDistance(Point3D point3D)
        {
            return new Vector3D(origin, point3D).DotProduct(normal);
        }

        public double Distance(Point3D point3D)
        {
            return System.Math.Abs(SignedDistance(point3D));
        }

        public Point3D Project(Point3D point3D)
        {
            return (Point3D)point3D.GetMoved(normal * -SignedDistance(point3D));
        }

        /// <summary>
        /// The face projected onto this plane along its normal.
        /// </summary>
        public Face3D Project(Face3D face3D)
        {
            if (face3D == null)
                return null;

            List<Planar.Polygon2D> polygon2Ds = face3D.GetEdge3Ds().ConvertAll(x => new Planar.Polygon2D(x.GetPoints().ConvertAll(y => this.Convert(y))));
            return new Face3D(this, polygon2Ds[0], polygon2Ds.GetRange(1, polygon2Ds.Count - 1));
        }

        /// <summary>
        /// True when every point of the face's external edge lies within the tolerance of the plane.
        /// </summary>
        public bool On(Face3D face3D, double tolerance = Core.Tolerance.Micrometre)
        {
            return face3D != null && face3D.GetEdge3Ds()[0].GetPoints().TrueForAll(x => Distance(x) <= tolerance);
        }
    }
}
