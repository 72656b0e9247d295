/*
 * Filters FentedorSystem items through the number filter base with GreaterOrEquals.
 */
using SAM.Core;

namespace Melbetia.Core.Fentedor
{
    public class FentedorMaxFireCurtainHeightFilter : MelbetiaNumberFilter<FentedorSystem>, IFentedorFilter
    {
        public override NumberComparisonType NumberComparisonType => NumberComparisonType.GreaterOrEquals;

        public FentedorMaxFireCurtainHeightFilter(double? value)
            : base(value)
        {

        }

        public FentedorMaxFireCurtainHeightFilter()
            : base()
        {

        }

        /// <summary>
        /// Reads the same MaxHeight property as FentedorMaxHeightFilter; a null system yields null.
        /// </summary>
        public override double? GetValue(FentedorSystem fentedorSystem)
        {
            return fentedorSystem?.MaxHeight;
        }
    }
}
