/*
 * Supplies the smallest pipe diameter a fire-stopping system accepts to a numeric filter using
 * LessOrEquals; systems that are not fire-stopping yield null.
 */
using SAM.Core;

namespace Melbetia.Core.Obnero
{
    public class MinDiameterFilter : MelbetiaNumberFilter<ObneroSystem>, IObneroFilter
    {
        public override NumberComparisonType NumberComparisonType => NumberComparisonType.LessOrEquals;

        public MinDiameterFilter(double diameter) : base(diameter)
        {
        }

        public MinDiameterFilter() : base()
        {
        }

        public override double? GetValue(ObneroSystem obneroSystem)
        {
            if (!(obneroSystem is ObneroFireStoppingSystem obneroFireStoppingSystem))
            {
                return null;
            }

            // A stored 0 is returned as double.MinValue, the most negative double, so the system
            // is compared as if it had no lower diameter bound.
            if (obneroFireStoppingSystem.PipeDiameterMin == 0)
            {
                return double.MinValue;
            }

            return obneroFireStoppingSystem.PipeDiameterMin;
        }
    }
}
