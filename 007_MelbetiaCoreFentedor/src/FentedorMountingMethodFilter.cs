/*
 * Configures the generic text parameter filter for FentedorSystem items to test the mounting
 * method parameter from FentedorSpecification with an Equals text comparison.
 */
using SAM.Core;

namespace Melbetia.Core.Fentedor
{
    public class FentedorMountingMethodFilter : MelbetiaTextParameterFilter<FentedorSystem>, IFentedorFilter
    {
        public override TextComparisonType TextComparisonType => TextComparisonType.Equals;

        public override string ParameterName => FentedorSpecification.ParameterName.MountingMethod;

        public FentedorMountingMethodFilter(string value)
            : base(value)
        {

        }

        public FentedorMountingMethodFilter()
            : base()
        {

        }
    }
}
