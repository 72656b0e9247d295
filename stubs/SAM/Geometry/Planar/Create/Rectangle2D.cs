// Stand-in for SAM.Geometry.Planar.Create.Rectangle2D (SAM, which no registry serves).
using System.Collections.Generic;
using System.Linq;

namespace SAM.Geometry.Planar
{
    public static partial class Create
    {
        /// <summary>
        /// Minimum-area rectangle around the points, found over the edge directions of their convex hull. Of the
        /// equivalent ways to name its sides, WidthDirection is the one nearest to +X (then +Y) and HeightDirection
        /// is WidthDirection turned 90 degrees counter-clockwise. Null when there are no points.
        /// </summary>
        public static Rectangle2D Rectangle2D(IEnumerable<Point2D> point2Ds, double tolerance = Core.Tolerance.Micrometre)
        {
            List<Point2D> point2Ds_Hull = Query.ConvexHull(point2Ds);
            if (point2Ds_Hull == null || point2Ds_Hull.Count == 0)
                return null;

            Vector2D widthDirection = new Vector2D(1, 0);
            double area_Min = double.MaxValue;
            for (int i = 0; i < point2Ds_Hull.Count; i++)
            {
                Segment2D segment2D = new Segment2D(point2Ds_Hull[i], point2Ds_Hull[(i + 1) % point2Ds_Hull.Count]);
                if (segment2D.GetLength() <= tolerance)
                    continue;

                Vector2D direction = segment2D.Direction;
                Vector2D direction_Normal = new Vector2D(-direction.Y, direction.X);
                List<double> values_1 = point2Ds_Hull.ConvertAll(x => direction.DotProduct(new Vector2D(x.X, x.Y)));
                List<double> values_2 = point2Ds_Hull.ConvertAll(x => direction_Normal.DotProduct(new Vector2D(x.X, x.Y)));
                double area = (values_1.Max() - values_1.Min()) * (values_2.Max() - values_2.Min());
                if (area < area_Min - tolerance * tolerance)
                {
                    area_Min = area;
                    widthDirection = direction;
                }
            }

            Vector2D widthDirection_Temp = widthDirection;
            for (int i = 0; i < 3; i++)
            {
                widthDirection_Temp = new Vector2D(-widthDirection_Temp.Y, widthDirection_Temp.X);
                if (widthDirection_Temp.X > widthDirection.X + 1e-9 || (System.Math.Abs(widthDirection_Temp.X - widthDirection.X) <= 1e-9 && widthDirection_Temp.Y > widthDirection.Y))
                    widthDirection = widthDirection_Temp;
            }

            return Rectangle2D(point2Ds_Hull, new Vector2D(-widthDirection.Y, widthDirection.X));
        }

        /// <summary>
        /// Rectangle around the points with the given height direction; the width direction is it turned 90 degrees
        /// clockwise.
        /// </summary>
        public static Rectangle2D Rectangle2D(IEnumerable<Point2D> point2Ds, Vector2D heightDirection)
        {
            List<Point2D> point2Ds_Temp = point2Ds?.Where(x => x != null).ToList();
            if (point2Ds_Temp == null || point2Ds_Temp.Count == 0 || heightDirection == null)
                return null;

            Vector2D height = heightDirection.Unit;
            Vector2D width = new Vector2D(height.Y, -height.X);
            List<double> widths = point2Ds_Temp.ConvertAll(x => width.DotProduct(new Vector2D(x.X, x.Y)));
            List<double> heights = point2Ds_Temp.ConvertAll(x => height.DotProduct(new Vector2D(x.X, x.Y)));

            Point2D origin = new Point2D(0, 0).GetMoved(width * widths.Min()).GetMoved(height * heights.Min());
            return new Rectangle2D(origin, widths.Max() - widths.Min(), heights.Max() - heights.Min(), width, height);
        }

        public static Rectangle2D Rectangle2D(Polygon2D polygon2D, double tolerance = Core.Tolerance.Micrometre)
        {
            return polygon2D == null ? null : Rectangle2D(polygon2D.GetPoints(), tolerance);
        }

        public static Rectangle2D Rectangle2D(IEnumerable<ISegmentable2D> segmentable2Ds, double tolerance = Core.Tolerance.Micrometre)
        {
            return segmentable2Ds == null ? null : Rectangle2D(segmentable2Ds.Where(x => x != null).SelectMany(x => x.GetPoints()), tolerance);
        }
    }
}
