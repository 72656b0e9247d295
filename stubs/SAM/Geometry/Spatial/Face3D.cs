// Stand-in for SAM.Geometry.Spatial.Face3D (SAM, which no registry serves).
using SAM.Geometry.Planar;
using System.Collections.Generic;
using System.Linq;

namespace SAM.Geometry.Spatial
{
    /// <summary>
    /// Planar face: an external edge less its internal edges (holes), held as polygons in the 2D coordinates of its
    /// plane.
    /// </summary>
    public class Face3D : ISAMGeometry3D
    {
        private Plane plane;
        private Polygon2D externalEdge2D;
        private List<Polygon2D> internalEdge2Ds;

        internal Face3D(Plane plane, Polygon2D externalEdge2D, IEnumerable<Polygon2D> internalEdge2Ds)
        {
            this.plane = plane;
            this.externalEdge2D = externalEdge2D;
            this.internalEdge2Ds = internalEdge2Ds == null ? new List<Polygon2D>() : new List<Polygon2D>(internalEdge2Ds);
        }

        /// <summary>
        /// Face in the plane of the external edge, whose normal sees that edge counter-clockwise.
        /// </summary>
        public Face3D(Polygon3D externalEdge3D, IEnumerable<Polygon3D> internalEdge3Ds = null)
        {
            plane = externalEdge3D.GetPlane();
            externalEdge2D = new Polygon2D(externalEdge3D.GetPoints().ConvertAll(x => plane.Convert(x)));
            internalEdge2Ds = internalEdge3Ds == null ? new List<Polygon2D>() : internalEdge3Ds.Select(x => new Polygon2D(x.GetPoints().ConvertAll(y => plane.Convert(y)))).ToList();
        }

        internal Polygon2D ExternalEdge2D
        {
            get
            {
                return externalEdge2D;
            }
        }

        public Plane GetPlane()
        {
            return plane;
        }

        public IClosedPlanar3D GetExternalEdge3D()
        {
            return GetEdge3Ds()[0];
        }

        /// <summary>
        /// The external edge followed by the internal edges.
        /// </summary>
        internal List<Polygon3D> GetEdge3Ds()
        {
            List<Polygon3D> result = new List<Polygon3D>() { new Polygon3D(externalEdge2D.GetPoints().ConvertAll(x => plane.Convert(x))) };
            result.AddRange(internalEdge2Ds.ConvertAll(x => new Polygon3D(x.GetPoints().ConvertAll(y => plane.Convert(y)))));
            return result;
        }

        public double GetArea()
        {
            return externalEdge2D.GetArea() - internalEdge2Ds.Sum(x => x.GetArea());
        }

        /// <summary>
        /// True when point3D lies on the face (edges included) within the tolerance.
        /// </summary>
        internal bool InRange(Point3D point3D, double tolerance)
        {
            if (plane.Distance(point3D) > tolerance)
                return false;

            Point2D point2D = plane.Convert(point3D);
            return (externalEdge2D.Inside(point2D, tolerance) || externalEdge2D.On(point2D, tolerance)) && !internalEdge2Ds.Exists(x => x.Inside(point2D, tolerance));
        }
    }
}
