/*
 * Holds a 2D section with holes, the plane it lies in and an extrusion length, and derives 3D data
 * from them. GetSegment3D gives a segment through the plane origin along the normal, centred on
 * the section. GetVector3Ds maps the section's bounding-rectangle directions into the plane.
 * GetArea reports the outer polygon's area through the section.
 */
using SAM.Geometry.Planar;
using SAM.Geometry.Spatial;
using System.Collections.Generic;

namespace Melbetia.Core
{
    public class MelbetiaExtrusion
    {
        private double length;

        private Plane plane;

        private MelbetiaSection2D melbetiaSection2D;

        public MelbetiaExtrusion(Polygon2D polygon2D, Plane plane, double length, IEnumerable<Polygon2D> internalPolygon2Ds)
        {
            melbetiaSection2D = new MelbetiaSection2D(polygon2D, internalPolygon2Ds);
            this.plane = plane;
            this.length = length;
        }

        public Segment3D GetSegment3D()
        {
            // A zero or NaN length yields null rather than a degenerate segment.
            if (double.IsNaN(length) || length == 0)
                return null;

            Point3D point3D = plane?.Origin;
            if(point3D == null)
                return null;

            // The segment extends half the length each way, so it is centred: length 4 with a unit
            // normal gives ends at the origin minus 2 and the origin plus 2 along the normal.
            Vector3D vector3D = plane.Normal * (length / 2);

            return new Segment3D((Point3D)point3D.GetMoved(vector3D.GetNegated()), (Point3D)point3D.GetMoved(vector3D));
        }

        public double GetArea()
        {
            if (melbetiaSection2D == null)
                return double.NaN;

            return melbetiaSection2D.GetArea();
        }

        public MelbetiaSection2D MelbetiaSection2D
        {
            get
            {
                return melbetiaSection2D;
            }
        }

        public Plane Plane
        {
            get
            {
                return plane;
            }
        }

        public double Length
        {
            get
            {
                return length;
            }
        }

        public bool GetVector3Ds(out Vector3D vector3D_1, out Vector3D vector3D_2)
        {
            vector3D_1 = null;
            vector3D_2 = null;

            if (plane == null)
                return false;

            Vector2D vector2D_1;
            Vector2D vector2D_2;
            // Both out vectors stay null when the plane or the section rectangle is missing.
            if (melbetiaSection2D == null || !melbetiaSection2D.GetVector2Ds(out vector2D_1, out vector2D_2))
                return false;

            vector3D_1 = SAM.Geometry.Spatial.Query.Convert(plane, vector2D_1);
            vector3D_2 = SAM.Geometry.Spatial.Query.Convert(plane, vector2D_2);
            return true;
        }
    }
}
