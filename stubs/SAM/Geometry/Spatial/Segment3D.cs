// Stand-in for SAM.Geometry.Spatial.Segment3D (SAM, which no registry serves).
using System.Collections.Generic;

namespace SAM.Geometry.Spatial
{
    public class Segment3D : ISegmentable3D, ICurve3D
    {
        private Point3D start;
        private Point3D end;

        public Segment3D(Point3D start, Point3D end)
        {
            this.start = start;
            this.end = end;
        }

        public Point3D this[int index]
        {
            get
            {
                return index == 0 ? start : end;
            }
        }

        public Vector3D Direction
        {
            get
            {
                return new Vector3D(start, end).Unit;
            }
        }

        public Point3D GetStart()
        {
            return start;
        }

        public Point3D GetEnd()
        {
            return end;
        }

        public double GetLength()
        {
            return start.Distance(end);
        }

        /// <summary>
        /// The moved segment (a Segment3D).
        /// </summary>
        public ISAMGeometry3D GetMoved(Vector3D vector3D)
        {
            return new Segment3D((Point3D)start.GetMoved(vector3D), (Point3D)end.GetMoved(vector3D));
        }

        /// <summary>
        /// The foot of the perpendicular from point3D on the line through the segment (not limited to its ends).
        /// </summary>
        public Point3D Project(Point3D point3D)
        {
            return new Line3D(start, new Vector3D(start, end)).Project(point3D);
        }

        public List<Point3D> GetPoints()
        {
            return new List<Point3D>() { start, end };
        }

        public List<Segment3D> GetSegments()
        {
            return new List<Segment3D>() { this };
        }
    }
}
