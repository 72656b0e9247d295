/*
 * Supplies the smallest pipe wall thickness a fire-stopping system accepts to a numeric filter
 * using LessOrEquals; systems that are not fire-stopping yield null.
 */
using SAM.Core;

namespace Melbetia.Core.Obnero
{
    public class MinPipeWallThicknessFilter : MelbetiaNumberFilter<ObneroSystem>, IObneroFilter
    {
        public override NumberComparisonType NumberComparisonType => NumberComparisonType.LessOrEquals;

        public MinPipeWallThicknessFilter(double thickness) : base(thickness)
        {
        }

        public MinPipeWallThicknessFilter() : base()
        {
        }

        public override double? GetValue(ObneroSystem obneroSystem)
        {
            if (!(obneroSystem is ObneroFireStoppingSystem obneroFireStoppingSystem))
            {
                return null;
            }

            // A stored 0 is returned as double.MinValue, the most negative double, so the system
            // is compared as if it had no lower thickness bound.
            if (obneroFireStoppingSystem.PipeWallThicknessMin == 0)
            {
                return double.MinValue;
            }

            return obneroFireStoppingSystem.PipeWallThicknessMin;
        }
    }
}
