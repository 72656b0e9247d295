/*
 * Filters FentedorSystem items by their MaxHeight property, supplied to the number filter base
 * through GetValue with GreaterOrEquals; a null system yields null.
 */
using SAM.Core;

namespace Melbetia.Core.Fentedor
{
    public class FentedorMaxHeightFilter : MelbetiaNumberFilter<FentedorSystem>, IFentedorFilter
    {
        public override NumberComparisonType NumberComparisonType => NumberComparisonType.GreaterOrEquals;

        public FentedorMaxHeightFilter(double? value)
            : base(value)
        {

        }

        public FentedorMaxHeightFilter()
            : base()
        {

        }

        public override double? GetValue(FentedorSystem fentedorSystem)
        {
            return fentedorSystem?.MaxHeight;
        }
    }
}
