/*
 * Configures the generic text parameter filter for FentedorSystem items to test the insulation
 * material parameter named in FentedorSpecification with an Equals text comparison.
 */
using SAM.Core;

namespace Melbetia.Core.Fentedor
{
    public class FentedorInsulationMaterialFilter : MelbetiaTextParameterFilter<FentedorSystem>, IFentedorFilter
    {
        public override TextComparisonType TextComparisonType => TextComparisonType.Equals;

        public override string ParameterName => FentedorSpecification.ParameterName.InsulationMaterial;

        public FentedorInsulationMaterialFilter(string value)
            : base(value)
        {

        }

        public FentedorInsulationMaterialFilter()
            : base()
        {

        }
    }
}
