/*
 * Configures the generic text parameter filter for FentedorSystem items to test the fire
 * protection side parameter from FentedorSpecification with an Equals text comparison.
 */
using SAM.Core;

namespace Melbetia.Core.Fentedor
{
    public class FentedorFireProtectionSideFilter : MelbetiaTextParameterFilter<FentedorSystem>, IFentedorFilter
    {
        public override TextComparisonType TextComparisonType => TextComparisonType.Equals;

        public override string ParameterName => FentedorSpecification.ParameterName.FireProtectionSide;

        public FentedorFireProtectionSideFilter(string value)
            : base(value)
        {

        }

        public FentedorFireProtectionSideFilter()
            : base()
        {

        }
    }
}
