// Stand-in for the SAM.Geometry.Planar interfaces ISAMGeometry2D, ISegmentable2D and IClosed2D (SAM, which no registry serves).
using System.Collections.Generic;

namespace SAM.Geometry.Planar
{
    public interface ISAMGeometry2D
    {
    }

    public interface ISegmentable2D : ISAMGeometry2D
    {
        List<Segment2D> GetSegments();

        List<Point2D> GetPoints();

        double GetLength();
    }

    public interface IClosed2D : ISAMGeometry2D
    {
        double GetArea();

        bool Inside(Point2D point2D, double tolerance);

        bool On(Point2D point2D, double tolerance);
    }
}
