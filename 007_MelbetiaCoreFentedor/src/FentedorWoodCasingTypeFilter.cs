/*
 * Configures the generic text parameter filter for FentedorSystem items to test the wood casing
 * type parameter with an Equals text comparison.
 */
using SAM.Core;

namespace Melbetia.Core.Fentedor
{
    public class FentedorWoodCasingTypeFilter : MelbetiaTextParameterFilter<FentedorSystem>, IFentedorFilter
    {
        public override TextComparisonType TextComparisonType => TextComparisonType.Equals;

        public override string ParameterName => FentedorSpecification.ParameterName.WoodCasingType;

        public FentedorWoodCasingTypeFilter(string value)
            : base(value)
        {

        }

        public FentedorWoodCasingTypeFilter()
            : base()
        {

        }
    }
}
