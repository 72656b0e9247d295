/*
 * Exposes the fire resistance of fire-stopping systems as a number for a GreaterOrEquals numeric
 * filter over ObneroSystem; any other system kind yields null.
 */
using SAM.Core;

namespace Melbetia.Core.Obnero
{
    public class FireResistenceFilter : MelbetiaNumberFilter<ObneroSystem>, IObneroFilter
    {
        public override NumberComparisonType NumberComparisonType => NumberComparisonType.GreaterOrEquals;

        public FireResistenceFilter(double fireResistance) : base(fireResistance)
        {
        }

        public FireResistenceFilter() : base()
        {
        }

        public override double? GetValue(ObneroSystem obneroSystem)
        {
            // Only ObneroFireStoppingSystem carries FireResistance, so every other system kind
            // gets no value.
            if (!(obneroSystem is ObneroFireStoppingSystem obneroFireStoppingSystem))
            {
                return null;
            }

            return obneroFireStoppingSystem.FireResistance;
        }
    }
}
