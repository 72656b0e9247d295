/*
 * Configures the generic number parameter filter for FentedorSystem items to read the maximum
 * construction span parameter and compare it with LessOrEquals, leaving the matching to the base
 * class.
 */
using SAM.Core;

namespace Melbetia.Core.Fentedor
{
    public class FentedorMaxConstructionSpanFilter : MelbetiaNumberParameterFilter<FentedorSystem>, IFentedorFilter
    {
        public override NumberComparisonType NumberComparisonType => NumberComparisonType.LessOrEquals;

        public override string ParameterName => FentedorSpecification.ParameterName.MaxConstructionSpan;

        public FentedorMaxConstructionSpanFilter(double? value)
            : base(value)
        {

        }

        public FentedorMaxConstructionSpanFilter()
            : base()
        {

        }
    }

}
