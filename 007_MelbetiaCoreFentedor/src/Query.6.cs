/*
 * Reports whether a system type is double-sided. It is true only for AntiburglaryWall and
 * PartitionWall, and false for every other value, Undefined included.
 */
namespace Melbetia.Core.Fentedor
{
    public static partial class Query
    {
        public static bool DoubleSided(this FentedorSystemType fentedorSystemType)
        {
            switch (fentedorSystemType)
            {
                case FentedorSystemType.AntiburglaryWall:
                case FentedorSystemType.PartitionWall:
                    return true;
                default:
                    return false;
            }
        }
    }
}
