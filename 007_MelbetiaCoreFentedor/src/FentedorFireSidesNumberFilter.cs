/*
 * Configures the generic text parameter filter for FentedorSystem items to compare the fire sides
 * number parameter as text, with an Equals comparison rather than a numeric one.
 */
using SAM.Core;

namespace Melbetia.Core.Fentedor
{
    public class FentedorFireSidesNumberFilter : MelbetiaTextParameterFilter<FentedorSystem>, IFentedorFilter
    {
        public override TextComparisonType TextComparisonType => TextComparisonType.Equals;

        public override string ParameterName => FentedorSpecification.ParameterName.FireSidesNumber;

        public FentedorFireSidesNumberFilter(string value)
            : base(value)
        {

        }

        public FentedorFireSidesNumberFilter()
            : base()
        {

        }
    }
}
