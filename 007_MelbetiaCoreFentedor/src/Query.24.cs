/*
 * Applies a selector to each system and gathers the distinct results. With sort set, the results
 * are sorted and copied into a fresh set in that order. Null input gives null, and a null system
 * is passed to the selector as it is.
 */
using SAM.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melbetia.Core.Fentedor
{
    public static partial class Query
    {
        public static HashSet<T> UniqueValues<T>(this IEnumerable<FentedorSystem> fentedorSystems, Func<FentedorSystem, T> function, bool sort = true)
        {
            if (fentedorSystems == null)
            {
                return null;
            }

            HashSet<T> result = new HashSet<T>();
            foreach (FentedorSystem fentedorSystem in fentedorSystems)
            {
                T value = function(fentedorSystem);
                result.Add(value);
            }

            if (sort)
            {
                List<T> values = result.ToList();
                // List.Sort uses the default comparer for T, which throws
                // InvalidOperationException if T has no comparison.
                values.Sort();

                result = new HashSet<T>();
                foreach(T value in values)
                {
                    result.Add(value);
                }
            }

            return result;
        }
    }
}
