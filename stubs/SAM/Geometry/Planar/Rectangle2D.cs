// Stand-in for SAM.Geometry.Planar.Rectangle2D (SAM, which no registry serves).
using System.Collections.Generic;

namespace SAM.Geometry.Planar
{
    /// <summary>
    /// Rectangle from its origin corner, spanning Width along WidthDirection and Height along HeightDirection (unit vectors).
    /// </summary>
    public class Rectangle2D : ISegmentable2D, IClosed2D
    {
        internal Rectangle2D(Point2D origin, double width, double height, Vector2D widthDirection, Vector2D heightDirection)
        {
            Origin = origin;
            Width = width;
            Height = height;
            WidthDirection = widthDirection;
            HeightDirection = heightDirection;
        }

        public Point2D Origin { get; }

        public double Width { get; }

        public double Height { get; }

        public Vector2D WidthDirection { get; }

        public Vector2D HeightDirection { get; }

        public List<Point2D> GetPoints()
        {
            Point2D point2D = Origin.GetMoved(WidthDirection * Width);
            return new List<Point2D>() { Origin, point2D, point2D.GetMoved(HeightDirection * Height), Origin.GetMoved(HeightDirection * Height) };
        }

        public List<Segment2D> GetSegments()
        {
            return new Polygon2D(GetPoints()).GetSegments();
        }

        public Point2D GetCentroid()
        {
            return Origin.GetMoved(WidthDirection * (Width / 2)).GetMoved(HeightDirection * (Height / 2));
        }

        public double GetLength()
        {
            return 2 * (Width + Height);
        }

        public double GetArea()
        {
            return Width * Height;
        }

        public bool Inside(Point2D point2D, double tolerance)
        {
            return new Polygon2D(GetPoints()).Inside(point2D, tolerance);
        }

        public bool On(Point2D point2D, double tolerance)
        {
            return new Polygon2D(GetPoints()).On(point2D, tolerance);
        }

        /// <summary>
        /// The rectangle grown by offset on every side (shrunk for a negative offset).
        /// </summary>
        public Rectangle2D Offset(double offset)
        {
            Point2D origin = Origin.GetMoved(WidthDirection * -offset).GetMoved(HeightDirection * -offset);
            return new Rectangle2D(origin, Width + 2 * offset, Height + 2 * offset, WidthDirection, HeightDirection);
        }
    }
}
