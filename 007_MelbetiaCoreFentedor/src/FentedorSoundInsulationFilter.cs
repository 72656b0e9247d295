/*
 * Filters FentedorSystem items by their SoundInsulation property, supplied to the number filter
 * base through GetValue with a GreaterOrEquals comparison; a null system yields null.
 */
using SAM.Core;

namespace Melbetia.Core.Fentedor
{
    public class FentedorSoundInsulationFilter : MelbetiaNumberFilter<FentedorSystem>, IFentedorFilter
    {
        public override NumberComparisonType NumberComparisonType => NumberComparisonType.GreaterOrEquals;

        public FentedorSoundInsulationFilter(double? value)
            : base(value)
        {

        }

        public FentedorSoundInsulationFilter()
            : base()
        {

        }

        public override double? GetValue(FentedorSystem fentedorSystem)
        {
            return fentedorSystem?.SoundInsulation;
        }
    }
}
