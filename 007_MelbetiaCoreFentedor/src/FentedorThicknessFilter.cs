/*
 * Filters FentedorSystem items by their Thickness property, supplied to the number filter base
 * through GetValue with a GreaterOrEquals comparison; a null system yields null.
 */
using SAM.Core;

namespace Melbetia.Core.Fentedor
{
    public class FentedorThicknessFilter : MelbetiaNumberFilter<FentedorSystem>, IFentedorFilter
    {
        public override NumberComparisonType NumberComparisonType => NumberComparisonType.GreaterOrEquals;

        public FentedorThicknessFilter(double? value)
            : base(value)
        {

        }

        public FentedorThicknessFilter()
            : base()
        {

        }

        public override double? GetValue(FentedorSystem fentedorSystem)
        {
            return fentedorSystem?.Thickness;
        }
    }
}
