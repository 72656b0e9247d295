/*
 * Pairs a reference string with a name; the constructor sets both, and they are read-only
 * afterwards.
 */
using SAM.Geometry.Spatial;

namespace Melbetia.Core.Obnero
{
    public class ObneroSuspensionInstance
    {
        public string Reference { get; }

        public string Name { get; }

        public ObneroSuspensionInstance(string reference, string name)
        {
            Reference = reference;
            Name = name;
        }
    }
}
