// Stand-in for SAM.Geometry.Spatial.BoundingBox3D (SAM, which no registry serves).
using System.Collections.Generic;
using System.Linq;

namespace SAM.Geometry.Spatial
{
    /// <summary>
    /// Axis-aligned box from Min to Max.
    /// </summary>
    public class BoundingBox3D : ISAMGeometry3D
    {
        internal BoundingBox3D(IEnumerable<Point3D> point3Ds)
        {
            List<Point3D> point3Ds_Temp = point3Ds.Where(x => x != null).ToList();
            Min = new Point3D(point3Ds_Temp.Min(x => x.X), point3Ds_Temp.Min(x => x.Y), point3Ds_Temp.Min(x => x.Z));
            Max = new Point3D(point3Ds_Temp.Max(x => x.X), point3Ds_Temp.Max(x => x.Y), point3Ds_Temp.Max(x => x.Z));
        }

        /// <summary>
        /// The box around all the boxes.
        /// </summary>
        public BoundingBox3D(IEnumerable<BoundingBox3D> boundingBox3Ds)
            : this(boundingBox3Ds.Where(x => x != null).SelectMany(x => new Point3D[] { x.Min, x.Max }))
        {
        }

        public Point3D Min { get; }

        public Point3D Max { get; }

        public Point3D GetCentroid()
        {
            return Min.Mid(Max);
        }
    }
}
