/*
 * Combines two rectangles into one by pooling their points and passing them, with the tolerance,
 * to SAM's planar Rectangle2D factory; a null input gives null.
 */
using SAM.Geometry.Planar;
using System.Collections.Generic;

namespace Melbetia.Revit.Fentedor
{
    public static class Create
    {
        public static Rectangle2D Rectangle2D(this Rectangle2D rectangle2D_1, Rectangle2D rectangle2D_2, double tolerance = 1E-06)
        {
            if (rectangle2D_1 == null || rectangle2D_2 == null)
                return null;

            List<Point2D> point2Ds = rectangle2D_1.GetPoints();
            point2Ds.AddRange(rectangle2D_2.GetPoints());

            return SAM.Geometry.Planar.Create.Rectangle2D(point2Ds, tolerance);
        }
    }
}
