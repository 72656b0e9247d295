/*
 * Supplies the largest pipe wall thickness a fire-stopping system accepts to a numeric filter
 * using GreaterOrEquals; systems that are not fire-stopping yield null.
 */
using SAM.Core;

namespace Melbetia.Core.Obnero
{
    public class MaxPipeWallThicknessFilter : MelbetiaNumberFilter<ObneroSystem>, IObneroFilter
    {
        public override NumberComparisonType NumberComparisonType => NumberComparisonType.GreaterOrEquals;

        public MaxPipeWallThicknessFilter(double thickness) : base(thickness)
        {
        }

        public MaxPipeWallThicknessFilter() : base()
        {
        }

        public override double? GetValue(ObneroSystem obneroSystem)
        {
            if (!(obneroSystem is ObneroFireStoppingSystem obneroFireStoppingSystem))
            {
                return null;
            }

            // A stored 0 is returned as double.MaxValue, so such a system is compared as if its
            // maximum wall thickness were unbounded rather than zero.
            if (obneroFireStoppingSystem.PipeWallThicknessMax == 0)
            {
                return double.MaxValue;
            }

            return obneroFireStoppingSystem.PipeWallThicknessMax;
        }
    }
}
