// Stand-in for SAM.Geometry.Spatial.Create.Rectangle3D (SAM, which no registry serves).
namespace SAM.Geometry.Spatial
{
    public static partial class Create
    {
        /// <summary>
        /// Minimum-area rectangle around the face's external edge, in the face's plane.
        /// </summary>
        public static Rectangle3D Rectangle3D(Face3D face3D, double tolerance = Core.Tolerance.Micrometre)
        {
            Planar.Rectangle2D rectangle2D = face3D == null ? null : Planar.Create.Rectangle2D(face3D.ExternalEdge2D, tolerance);
            return rectangle2D == null ? null : new Rectangle3D(face3D.GetPlane(), rectangle2D);
        }
    }
}
