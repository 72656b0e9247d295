// Stand-in for SAM.Geometry.Planar.Segment2D (SAM, which no registry serves).
using System.Collections.Generic;

namespace SAM.Geometry.Planar
{
    public class Segment2D : ISegmentable2D
    {
        private Point2D start;
        private Point2D end;

        public Segment2D(Point2D start, Point2D end)
        {
            this.start = start;
            this.end = end;
        }

        /// <summary>
        /// The segment from start to start moved by vector2D.
        /// </summary>
        public Segment2D(Point2D start, Vector2D vector2D)
            : this(start, start.GetMoved(vector2D))
        {
        }

        public Point2D this[int index]
        {
            get
            {
                return index == 0 ? start : end;
            }
        }

        internal Vector2D Vector
        {
            get
            {
                return new Vector2D(start, end);
            }
        }

        public Vector2D Direction
        {
            get
            {
                return Vector.Unit;
            }
        }

        public double GetLength()
        {
            return start.Distance(end);
        }

        public Point2D Mid()
        {
            return new Point2D((start.X + end.X) / 2, (start.Y + end.Y) / 2);
        }

        /// <summary>
        /// The foot of the perpendicular from point2D on the line through the segment (not limited to its ends).
        /// </summary>
        public Point2D Project(Point2D point2D)
        {
            Vector2D vector2D = Direction;
            return start.GetMoved(vector2D * vector2D.DotProduct(new Vector2D(start, point2D)));
        }

        /// <summary>
        /// The point of the segment (ends included) nearest to point2D.
        /// </summary>
        internal Point2D Closest(Point2D point2D)
        {
            Vector2D vector2D = Vector;
            double length = vector2D.DotProduct(vector2D);
            if (length == 0)
                return start;

            double parameter = System.Math.Max(0, System.Math.Min(1, vector2D.DotProduct(new Vector2D(start, point2D)) / length));
            return start.GetMoved(vector2D * parameter);
        }

        internal double Distance(Point2D point2D)
        {
            return Closest(point2D).Distance(point2D);
        }

        public List<Point2D> GetPoints()
        {
            return new List<Point2D>() { start, end };
        }

        public List<Segment2D> GetSegments()
        {
            return new List<Segment2D>() { this };
        }
    }
}
