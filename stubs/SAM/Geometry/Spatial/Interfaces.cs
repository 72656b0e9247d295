// Stand-in for the SAM.Geometry.Spatial interfaces ISAMGeometry3D, ISegmentable3D, ICurve3D and IClosedPlanar3D (SAM, which no registry serves).
using System.Collections.Generic;

namespace SAM.Geometry.Spatial
{
    public interface ISAMGeometry3D
    {
    }

    public interface ISegmentable3D : ISAMGeometry3D
    {
        List<Segment3D> GetSegments();

        List<Point3D> GetPoints();
    }

    public interface ICurve3D : ISAMGeometry3D
    {
    }

    public interface IClosedPlanar3D : ISAMGeometry3D
    {
        Plane GetPlane();
    }
}
