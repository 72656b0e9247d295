// Stand-in for SAM.Geometry.Planar.Create.Face2D (SAM, which no registry serves).
using System.Collections.Generic;
using System.Linq;

namespace SAM.Geometry.Planar
{
    public static partial class Create
    {
        /// <summary>
        /// Face from an outline and its holes; with EdgeOrientationMethod.Opposite each hole is wound against the
        /// outline. Null without an outline.
        /// </summary>
        public static Face2D Face2D(Polygon2D externalEdge2D, IEnumerable<Polygon2D> internalEdge2Ds, EdgeOrientationMethod edgeOrientationMethod)
        {
            if (externalEdge2D == null)
                return null;

            List<Polygon2D> polygon2Ds = internalEdge2Ds?.Where(x => x != null).ToList() ?? new List<Polygon2D>();
            if (edgeOrientationMethod == EdgeOrientationMethod.Opposite)
            {
                bool counterClockwise = externalEdge2D.GetSignedArea() > 0;
                polygon2Ds = polygon2Ds.ConvertAll(x => (x.GetSignedArea() > 0) == counterClockwise ? new Polygon2D(x.GetPoints().AsEnumerable().Reverse()) : x);
            }

            return new Face2D(externalEdge2D, polygon2Ds);
        }
    }
}
