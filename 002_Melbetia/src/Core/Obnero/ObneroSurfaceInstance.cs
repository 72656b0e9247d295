/*
 * Pairs a reference string with a Face3D; the constructor sets both, and they never change
 * afterwards.
 */
using SAM.Geometry.Spatial;

namespace Melbetia.Core.Obnero
{
    public class ObneroSurfaceInstance
    {
        public string Reference { get; }
        public Face3D Face3D { get; }

        public ObneroSurfaceInstance(string reference, Face3D face3D)
        {
            Reference = reference;
            Face3D = face3D;
        }
    }
}
