/*
 * Reads the number of fire sides, either from the first FentedorFireSidesNumberFilter in a set of
 * filters or from a system's FireSidesNumber parameter. Both take the text, trim it, split it on
 * spaces and return the first piece that SAM.Core.Query.TryConvert turns into an int. A result of
 * -1 means no filter, no text or no number.
 */
using SAM.Core;
using System.Collections.Generic;
using System.Linq;

namespace Melbetia.Core.Fentedor
{
    public static partial class Query
    {
        public static int FireSidesCount(this IEnumerable<IFentedorFilter> fentedorFilters)
        {
            if (fentedorFilters == null || fentedorFilters.Count() == 0)
            {
                return -1;
            }

            // Only the first filter of this type counts; any later ones are ignored.
            FentedorFireSidesNumberFilter fentedorFireSidesNumberFilter = fentedorFilters.ToList().Find(x => x is FentedorFireSidesNumberFilter) as FentedorFireSidesNumberFilter;
            if (fentedorFireSidesNumberFilter == null)
            {
                return -1;
            }

            string text = fentedorFireSidesNumberFilter.Value;
            if (string.IsNullOrWhiteSpace(text))
            {
                return -1;
            }

            // Example: "2 sides" splits into "2" and "sides"; the first piece converts, giving 2.
            foreach (string value in text.Trim().Split(' '))
            {
                if (SAM.Core.Query.TryConvert(value, out int result))
                {
                    return result;
                }
            }

            return -1;
        }

        public static int FireSidesCount(this FentedorSystem fentedorSystem)
        {
            if (fentedorSystem == null)
            {
                return -1;
            }

            if (!fentedorSystem.TryGetParameterValue(FentedorSpecification.ParameterName.FireSidesNumber, out string text) || string.IsNullOrWhiteSpace(text))
            {
                return -1;
            }

            foreach (string value in text.Trim().Split(' '))
            {
                if (SAM.Core.Query.TryConvert(value, out int result))
                {
                    return result;
                }
            }

            return -1;
        }
    }
}
