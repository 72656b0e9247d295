/*
 * Collects the distinct, non-blank Type strings of the given systems, skipping null systems and
 * blank types. Null input gives null, and duplicates are found with the default ordinal,
 * case-sensitive string equality.
 */
using System.Collections.Generic;

namespace Melbetia.Core.Fentedor
{
    public static partial class Query
    {
        public static HashSet<string> Types(this IEnumerable<FentedorSystem> fentedorSystems)
        {
            if (fentedorSystems == null)
            {
                return null;
            }

            HashSet<string> result = new HashSet<string>();
            foreach (FentedorSystem fentedorSystem in fentedorSystems)
            {
                string type = fentedorSystem?.Type;
                if (string.IsNullOrWhiteSpace(type))
                {
                    continue;
                }

                result.Add(type);
            }

            return result;
        }
    }
}
