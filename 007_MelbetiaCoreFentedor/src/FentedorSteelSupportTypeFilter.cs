/*
 * Configures the generic text parameter filter for FentedorSystem items to test the steel support
 * type parameter from FentedorSpecification with an Equals text comparison.
 */
using SAM.Core;

namespace Melbetia.Core.Fentedor
{
    public class FentedorSteelSupportTypeFilter : MelbetiaTextParameterFilter<FentedorSystem>, IFentedorFilter
    {
        public override TextComparisonType TextComparisonType => TextComparisonType.Equals;

        public override string ParameterName => FentedorSpecification.ParameterName.SteelSupportType;

        public FentedorSteelSupportTypeFilter(string value)
            : base(value)
        {

        }

        public FentedorSteelSupportTypeFilter()
            : base()
        {

        }
    }
}
