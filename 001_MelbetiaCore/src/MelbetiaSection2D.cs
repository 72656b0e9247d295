/*
 * Holds the outer polygon and optional holes of a planar section. Its rectangle, direction vectors
 * and area all come from the outer polygon alone. Only Face2D uses the holes, passing them with
 * opposite edge orientation.
 */
using SAM.Geometry;
using SAM.Geometry.Planar;
using System.Collections.Generic;

namespace Melbetia.Core
{
    public class MelbetiaSection2D
    {
        private Polygon2D polygon2D;
        private List<Polygon2D> internalPolygon2Ds;

        public MelbetiaSection2D(Polygon2D polygon2D, IEnumerable<Polygon2D> internalPolygon2Ds)
        {
            this.polygon2D = polygon2D;

            // The holes are copied into a new list, so later changes to the caller's collection do
            // not reach the section; null stays null.
            this.internalPolygon2Ds = internalPolygon2Ds == null ? null : new List<Polygon2D>(internalPolygon2Ds);
        }

        public Rectangle2D GetRectangle2D()
        {
            return Create.Rectangle2D(polygon2D);
        }

        public bool GetVector2Ds(out Vector2D vector2D_1, out Vector2D vector2D_2)
        {
            vector2D_1 = null;
            vector2D_2 = null;

            Rectangle2D rectangle2D = GetRectangle2D();
            if (rectangle2D == null)
                return false;

            // HeightDirection goes to the first out vector and WidthDirection to the second.
            vector2D_1 = rectangle2D.HeightDirection;
            vector2D_2 = rectangle2D.WidthDirection;
            return true;
        }

        public Polygon2D Polygon2D
        {
            get
            {
                // The getter hands out a copy, so callers cannot change the stored outline.
                if (polygon2D != null)
                    return new Polygon2D(polygon2D);

                return null;
            }
        }

        public Face2D Face2D
        {
            get
            {
                return Create.Face2D(polygon2D, internalPolygon2Ds, EdgeOrientationMethod.Opposite);
            }
        }

        public double GetArea()
        {
            if (polygon2D == null)
                return double.NaN;

            return polygon2D.GetArea();
        }


    }
}
