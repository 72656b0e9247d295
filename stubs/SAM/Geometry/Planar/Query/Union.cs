// Stand-in for SAM.Geometry.Planar.Query.Union and Offset (SAM, which no registry serves), handing on to Clipper2.
using Clipper2Lib;
using System.Collections.Generic;
using System.Linq;

namespace SAM.Geometry.Planar
{
    public static partial class Query
    {
        /// <summary>
        /// Outlines of the area covered by the polygons (holes of the union are left out).
        /// </summary>
        public static List<Polygon2D> Union(IEnumerable<Polygon2D> polygon2Ds, double tolerance = Core.Tolerance.Micrometre)
        {
            if (polygon2Ds == null)
                return null;

            return Polygon2Ds(Clipper.Union(PathsD(polygon2Ds), new PathsD(), FillRule.NonZero, Precision(tolerance)));
        }

        /// <summary>
        /// Outlines of the polygon grown by offset on every side (shrunk for a negative offset), with mitred corners.
        /// </summary>
        public static List<Polygon2D> Offset(this Polygon2D polygon2D, double offset, double tolerance = Core.Tolerance.Micrometre)
        {
            if (polygon2D == null)
                return null;

            return Polygon2Ds(Clipper.InflatePaths(PathsD(new Polygon2D[] { polygon2D }), offset, JoinType.Miter, EndType.Polygon, 2.0, Precision(tolerance), 0));
        }

        private static int Precision(double tolerance)
        {
            return (int)System.Math.Max(0, System.Math.Min(8, System.Math.Round(-System.Math.Log10(tolerance))));
        }

        /// <summary>
        /// Clipper paths, each wound counter-clockwise so that overlapping polygons add up.
        /// </summary>
        private static PathsD PathsD(IEnumerable<Polygon2D> polygon2Ds)
        {
            PathsD result = new PathsD();
            foreach (Polygon2D polygon2D in polygon2Ds.Where(x => x != null))
            {
                List<Point2D> point2Ds = polygon2D.GetPoints();
                if (polygon2D.GetSignedArea() < 0)
                    point2Ds.Reverse();

                PathD pathD = new PathD();
                point2Ds.ForEach(x => pathD.Add(new PointD(x.X, x.Y)));
                result.Add(pathD);
            }

            return result;
        }

        private static List<Polygon2D> Polygon2Ds(PathsD pathsD)
        {
            return pathsD.FindAll(x => Clipper.Area(x) > 0).ConvertAll(x => new Polygon2D(x.ConvertAll(y => new Point2D(y.x, y.y))));
        }
    }
}
