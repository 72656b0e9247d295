/*
 * Collects the distinct names of all material layers across the systems. It skips null systems,
 * null layer lists, null layers and blank names, and null input gives null.
 */
using SAM.Architectural;
using System.Collections.Generic;

namespace Melbetia.Core.Fentedor
{
    public static partial class Query
    {
        public static HashSet<string> UniqueMaterialNames(this IEnumerable<FentedorSystem> fentedorSystems)
        {
            if (fentedorSystems == null)
            {
                return null;
            }

            HashSet<string> result = new HashSet<string>();
            foreach(FentedorSystem fentedorSystem in fentedorSystems)
            {
                var materialLayers = fentedorSystem?.MaterialLayers;
                if(materialLayers == null)
                {
                    continue;
                }

                // Names are trimmed before they are added, so "A" and " A " count as one entry.
                materialLayers.FindAll(x => x != null && !string.IsNullOrWhiteSpace(x.Name)).ForEach(x => result.Add(x?.Name.Trim()));
            }

            return result;
        }
    }
}
