// Stand-in for SAM.Geometry.Spatial.Rectangle3D (SAM, which no registry serves).
using SAM.Geometry.Planar;
using System.Collections.Generic;

namespace SAM.Geometry.Spatial
{
    /// <summary>
    /// Rectangle in a plane, held as a Rectangle2D in the plane's 2D coordinates.
    /// </summary>
    public class Rectangle3D : IClosedPlanar3D, ISegmentable3D
    {
        private Plane plane;
        private Rectangle2D rectangle2D;

        internal Rectangle3D(Plane plane, Rectangle2D rectangle2D)
        {
            this.plane = plane;
            this.rectangle2D = rectangle2D;
        }

        public Rectangle3D(Rectangle3D rectangle3D)
            : this(rectangle3D.plane, rectangle3D.rectangle2D)
        {
        }

        public double Width
        {
            get
            {
                return rectangle2D.Width;
            }
        }

        public double Height
        {
            get
            {
                return rectangle2D.Height;
            }
        }

        public Vector3D WidthDirection
        {
            get
            {
                return plane.Convert(rectangle2D.WidthDirection);
            }
        }

        public Vector3D HeightDirection
        {
            get
            {
                return plane.Convert(rectangle2D.HeightDirection);
            }
        }

        internal Point3D Origin
        {
            get
            {
                return plane.Convert(rectangle2D.Origin);
            }
        }

        public Plane GetPlane()
        {
            return plane;
        }

        public Point3D GetCentroid()
        {
            return plane.Convert(rectangle2D.GetCentroid());
        }

        public List<Point3D> GetPoints()
        {
            return rectangle2D.GetPoints().ConvertAll(x => plane.Convert(x));
        }

        public List<Segment3D> GetSegments()
        {
            return new Polygon3D(GetPoints()).GetSegments();
        }
    }
}
