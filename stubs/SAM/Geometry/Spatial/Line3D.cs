// Stand-in for SAM.Geometry.Spatial.Line3D (SAM, which no registry serves).
namespace SAM.Geometry.Spatial
{
    /// <summary>
    /// Infinite line through Origin along Direction.
    /// </summary>
    public class Line3D : ICurve3D
    {
        public Line3D(Point3D origin, Vector3D direction)
        {
            Origin = origin;
            Direction = direction.Unit;
        }

        public Point3D Origin { get; }

        public Vector3D Direction { get; }

        /// <summary>
        /// The foot of the perpendicular from point3D on the line.
        /// </summary>
        public Point3D Project(Point3D point3D)
        {
            return (Point3D)Origin.GetMoved(Direction * Direction.DotProduct(new Vector3D(Origin, point3D)));
        }
    }
}
