/*
 * Configures the generic text parameter filter for FentedorSystem items to test the antiburglary
 * resistance class parameter named in FentedorSpecification. It uses an Equals text comparison,
 * and the base class does the matching.
 */
using SAM.Core;

namespace Melbetia.Core.Fentedor
{
    public class FentedorAntiburglaryResistanceClassFilter : MelbetiaTextParameterFilter<FentedorSystem>, IFentedorFilter
    {
        public override TextComparisonType TextComparisonType => TextComparisonType.Equals;

        public override string ParameterName => FentedorSpecification.ParameterName.AntiburglaryResistanceClass;

        public FentedorAntiburglaryResistanceClassFilter(string value)
            : base(value)
        {

        }

        public FentedorAntiburglaryResistanceClassFilter()
            : base()
        {

        }
    }
}
