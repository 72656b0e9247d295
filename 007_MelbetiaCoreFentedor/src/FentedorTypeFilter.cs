/*
 * Filters FentedorSystem items by their Type property through the text filter base with an Equals
 * comparison; a null system yields null.
 */
using SAM.Core;

namespace Melbetia.Core.Fentedor
{
    public class FentedorTypeFilter : MelbetiaTextFilter<FentedorSystem>, IFentedorFilter
    {
        public override TextComparisonType TextComparisonType => TextComparisonType.Equals;

        public FentedorTypeFilter(string value)
            : base(value)
        {

        }

        public FentedorTypeFilter()
            : base()
        {

        }

        public override string GetValue(FentedorSystem fentedorSystem)
        {
            return fentedorSystem?.Type;
        }
    }
}
