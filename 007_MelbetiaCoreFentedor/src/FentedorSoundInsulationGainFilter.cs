/*
 * Configures the generic text parameter filter for FentedorSystem items to compare the sound
 * insulation gain parameter as text, using an Equals comparison.
 */
using SAM.Core;

namespace Melbetia.Core.Fentedor
{
    public class FentedorSoundInsulationGainFilter : MelbetiaTextParameterFilter<FentedorSystem>, IFentedorFilter
    {
        public override TextComparisonType TextComparisonType => TextComparisonType.Equals;

        public override string ParameterName => FentedorSpecification.ParameterName.SoundInsulationGain;

        public FentedorSoundInsulationGainFilter(string value)
            : base(value)
        {

        }

        public FentedorSoundInsulationGainFilter()
            : base()
        {

        }
    }
}
