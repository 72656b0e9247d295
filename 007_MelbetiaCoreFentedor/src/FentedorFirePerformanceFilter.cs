/*
 * Filters FentedorSystem items by their FirePerformance property, handed to the number filter base
 * through GetValue with a GreaterOrEquals comparison.
 */
using SAM.Core;

namespace Melbetia.Core.Fentedor
{
    public class FentedorFirePerformanceFilter : MelbetiaNumberFilter<FentedorSystem>, IFentedorFilter
    {
        public override NumberComparisonType NumberComparisonType => NumberComparisonType.GreaterOrEquals;

        public FentedorFirePerformanceFilter(double? value)
            : base(value)
        {

        }

        public FentedorFirePerformanceFilter()
            : base()
        {

        }

        /// <summary>
        /// A null system yields null instead of throwing.
        /// </summary>
        public override double? GetValue(FentedorSystem fentedorSystem)
        {
            return fentedorSystem?.FirePerformance;
        }
    }
}
