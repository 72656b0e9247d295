/*
 * Narrows a list of systems by applying the filters one after another, so a system must pass every
 * non-null filter, then sorts the survivors by UniqueName. In loose mode the same filters are run
 * again with exactMatch true, and the exact matches found are moved to the front.
 */
using System;
using System.Collections.Generic;

namespace Melbetia.Core.Fentedor
{
    public static partial class Query
    {
        public static List<FentedorSystem> Filter(this IEnumerable<FentedorSystem> fentedorSystems, IEnumerable<IFentedorFilter> fentedorFilters, bool exactMatch)
        {
            if (fentedorSystems == null || fentedorFilters == null)
            {
                return null;
            }

            // The input is copied, so the caller's collection is not touched by the sort and the
            // moves.
            List<FentedorSystem> result = new List<FentedorSystem>(fentedorSystems);
            foreach (IFentedorFilter fentedorFilter in fentedorFilters)
            {
                if (fentedorFilter == null)
                {
                    continue;
                }

                result = Filter(result, fentedorFilter, exactMatch);
            }

            if (result == null)
            {
                return result;
            }

            result.Sort((x, y) => x.UniqueName.CompareTo(y.UniqueName));

            if (!exactMatch)
            {
                List<FentedorSystem> exactValues = Filter(result, fentedorFilters, true);
                if (exactValues != null && exactValues.Count != 0)
                {
                    // Each exact match is inserted at index 0 in turn, so the exact matches end up
                    // ahead of the rest in reverse sorted order. Example: sorted [A, B, C, D] with
                    // exact matches [B, D] becomes [B, A, C, D], then [D, B, A, C].
                    foreach (FentedorSystem fentedorSystem in exactValues)
                    {
                        result.Remove(fentedorSystem);
                        result.Insert(0, fentedorSystem);
                    }
                }
            }

            return result;
        }

        public static List<FentedorSystem> Filter(this IEnumerable<FentedorSystem> fentedorSystems, IFentedorFilter fentedorFilter, bool exactMatch)
        {
            if (fentedorSystems == null)
            {
                return null;
            }

            // A null filter lets everything through and returns a copy of the input.
            if (fentedorFilter == null)
            {
                return new List<FentedorSystem>(fentedorSystems);
            }

            List<FentedorSystem> result = new List<FentedorSystem>();
            foreach (FentedorSystem fentedorSystem in fentedorSystems)
            {
                if (fentedorFilter.IsValid(fentedorSystem, exactMatch))
                {
                    result.Add(fentedorSystem);
                }
            }

            return result;
        }
    }
}
