/*
 * Filters FentedorSystem items by their Weight property, handed to the number filter base with a
 * GreaterOrEquals comparison; a null system yields null.
 */
using SAM.Core;

namespace Melbetia.Core.Fentedor
{
    public class FentedorWeightFilter : MelbetiaNumberFilter<FentedorSystem>, IFentedorFilter
    {
        public override NumberComparisonType NumberComparisonType => NumberComparisonType.GreaterOrEquals;

        public FentedorWeightFilter(double? value)
            : base(value)
        {

        }

        public FentedorWeightFilter()
            : base()
        {

        }

        public override double? GetValue(FentedorSystem fentedorSystem)
        {
            return fentedorSystem?.Weight;
        }
    }
}
