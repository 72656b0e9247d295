/*
 * Supplies the largest pipe diameter a fire-stopping system accepts to a numeric filter using
 * GreaterOrEquals; systems that are not fire-stopping yield null.
 */
using SAM.Core;

namespace Melbetia.Core.Obnero
{
    public class MaxDiameterFilter : MelbetiaNumberFilter<ObneroSystem>, IObneroFilter
    {
        public override NumberComparisonType NumberComparisonType => NumberComparisonType.GreaterOrEquals;

        public MaxDiameterFilter(double diameter) : base(diameter)
        {
        }

        public MaxDiameterFilter() : base()
        {
        }

        public override double? GetValue(ObneroSystem obneroSystem)
        {
            if (!(obneroSystem is ObneroFireStoppingSystem obneroFireStoppingSystem))
            {
                return null;
            }

            // A stored 0 is returned as double.MaxValue, so such a system is compared as if its
            // maximum diameter were unbounded rather than zero.
            if(obneroFireStoppingSystem.PipeDiameterMax == 0)
            {
                return double.MaxValue;
            }

            return obneroFireStoppingSystem.PipeDiameterMax;
        }
    }
}
