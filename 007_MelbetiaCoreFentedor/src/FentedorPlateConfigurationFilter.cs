/*
 * Configures the generic text parameter filter for FentedorSystem items to test the plate
 * configuration parameter named in FentedorSpecification with an Equals text comparison.
 */
using SAM.Core;

namespace Melbetia.Core.Fentedor
{
    public class FentedorPlateConfigurationFilter : MelbetiaTextParameterFilter<FentedorSystem>, IFentedorFilter
    {
        public override TextComparisonType TextComparisonType => TextComparisonType.Equals;

        public override string ParameterName => FentedorSpecification.ParameterName.PlateConfiguration;

        public FentedorPlateConfigurationFilter(string value)
            : base(value)
        {

        }

        public FentedorPlateConfigurationFilter()
            : base()
        {

        }
    }
}
