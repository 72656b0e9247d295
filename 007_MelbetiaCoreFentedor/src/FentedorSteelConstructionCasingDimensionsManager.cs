/*
 * Caches one casing dimensions object per steel support type. A lookup returns the cached entry if
 * there is one. Otherwise it builds an entry from the supplied systems and stores it. For
 * Undefined, or when there is no entry and the systems are null, it returns null and stores
 * nothing.
 */
using System.Collections.Generic;

namespace Melbetia.Core.Fentedor
{
    public class FentedorSteelConstructionCasingDimensionsManager
    {
        private Dictionary<FentedorSteelSupportType, FentedorSteelConstructionCasingDimensions> dictionary;

        public FentedorSteelConstructionCasingDimensionsManager()
        {
            dictionary = new Dictionary<FentedorSteelSupportType, FentedorSteelConstructionCasingDimensions>();
        }

        public FentedorSteelConstructionCasingDimensions GetFentedorSteelConstructionCasingDimensions(FentedorSteelSupportType fentedorSteelSupportType, IEnumerable<FentedorSystem> fentedorSystems = null)
        {
            if (fentedorSteelSupportType == FentedorSteelSupportType.Undefined)
            {
                return null;
            }

            // Once a type is cached, the systems argument is ignored, so systems added later never
            // reach that table.
            if(dictionary.ContainsKey(fentedorSteelSupportType))
            {
                return dictionary[fentedorSteelSupportType];
            }

            if(fentedorSystems == null)
            {
                return null;
            }

            FentedorSteelConstructionCasingDimensions fentedorSteelConstructionCasingDimensions = new FentedorSteelConstructionCasingDimensions(fentedorSteelSupportType, fentedorSystems);
            // The entry is stored even when its DataTable is null, so that empty result is
            // returned on every later call.
            dictionary[fentedorSteelSupportType] = fentedorSteelConstructionCasingDimensions;

            return fentedorSteelConstructionCasingDimensions;
        }
    }
}
