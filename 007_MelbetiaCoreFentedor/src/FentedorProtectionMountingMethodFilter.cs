/*
 * Configures the generic text parameter filter for FentedorSystem items to test the protection
 * mounting method parameter named in FentedorSpecification with an Equals text comparison.
 */
using SAM.Core;

namespace Melbetia.Core.Fentedor
{
    public class FentedorProtectionMountingMethodFilter : MelbetiaTextParameterFilter<FentedorSystem>, IFentedorFilter
    {
        public override TextComparisonType TextComparisonType => TextComparisonType.Equals;

        public override string ParameterName => FentedorSpecification.ParameterName.ProtectionMountingMethod;

        public FentedorProtectionMountingMethodFilter(string value)
            : base(value)
        {

        }

        public FentedorProtectionMountingMethodFilter()
            : base()
        {

        }
    }
}
