/*
 * Configures the generic number parameter filter for FentedorSystem items to read the minimum
 * suspension parameter and compare it using LessOrEquals, with the base class doing the matching.
 */
using SAM.Core;

namespace Melbetia.Core.Fentedor
{
    public class FentedorMinSuspensionFilter : MelbetiaNumberParameterFilter<FentedorSystem>, IFentedorFilter
    {
        public override NumberComparisonType NumberComparisonType => NumberComparisonType.LessOrEquals;

        public override string ParameterName => FentedorSpecification.ParameterName.MinSuspension;

        public FentedorMinSuspensionFilter(double? value)
            : base(value)
        {

        }

        public FentedorMinSuspensionFilter()
            : base()
        {

        }
    }
}
