// Stand-in for SAM.Geometry.Planar.Face2D (SAM, which no registry serves).
using System.Collections.Generic;

namespace SAM.Geometry.Planar
{
    /// <summary>
    /// Area bounded by an external edge, less the areas inside its internal edges (holes).
    /// </summary>
    public class Face2D : ISAMGeometry2D
    {
        private IClosed2D externalEdge2D;
        private List<IClosed2D> internalEdge2Ds;

        internal Face2D(IClosed2D externalEdge2D, IEnumerable<IClosed2D> internalEdge2Ds)
        {
            this.externalEdge2D = externalEdge2D;
            this.internalEdge2Ds = internalEdge2Ds == null ? new List<IClosed2D>() : new List<IClosed2D>(internalEdge2Ds);
        }

        public IClosed2D ExternalEdge2D
        {
            get
            {
                return externalEdge2D;
            }
        }

        public List<IClosed2D> InternalEdge2Ds
        {
            get
            {
                return new List<IClosed2D>(internalEdge2Ds);
            }
        }

        /// <summary>
        /// Strictly inside the material: inside the external edge, not on any edge and not inside a hole.
        /// </summary>
        public bool Inside(Point2D point2D, double tolerance)
        {
            return externalEdge2D.Inside(point2D, tolerance) && internalEdge2Ds.TrueForAll(x => !x.Inside(point2D, tolerance) && !x.On(point2D, tolerance));
        }

        public bool On(Point2D point2D, double tolerance)
        {
            return externalEdge2D.On(point2D, tolerance) || internalEdge2Ds.Exists(x => x.On(point2D, tolerance));
        }
    }
}
