// Stand-in for SAM.Geometry.Spatial.PlanarIntersectionResult (SAM, which no registry serves).
using SAM.Geometry.Planar;
using System.Collections.Generic;
using System.Linq;

namespace SAM.Geometry.Spatial
{
    /// <summary>
    /// What a plane has in common with another geometry: points or segments, also readable in the plane's 2D
    /// coordinates.
    /// </summary>
    public class PlanarIntersectionResult
    {
        private Plane plane;
        private List<ISAMGeometry3D> geometry3Ds;

        internal PlanarIntersectionResult(Plane plane, IEnumerable<ISAMGeometry3D> geometry3Ds)
        {
            this.plane = plane;
            this.geometry3Ds = new List<ISAMGeometry3D>(geometry3Ds);
        }

        public bool Intersecting
        {
            get
            {
                return geometry3Ds.Count != 0;
            }
        }

        public ISAMGeometry3D Geometry3D
        {
            get
            {
                return geometry3Ds.FirstOrDefault();
            }
        }

        public List<T> GetGeometry2Ds<T>() where T : ISAMGeometry2D
        {
            List<T> result = new List<T>();
            foreach (ISAMGeometry3D geometry3D in geometry3Ds)
            {
                ISAMGeometry2D geometry2D = null;
                if (geometry3D is Point3D point3D)
                    geometry2D = plane.Convert(point3D);
                else if (geometry3D is Segment3D segment3D)
                    geometry2D = new Segment2D(plane.Convert(segment3D[0]), plane.Convert(segment3D[1]));

                if (geometry2D is T t)
                    result.Add(t);
            }

            return result;
        }
    }
}
