/*
 * Indexes material usages by system type and then by system name, creating groups on demand as
 * rows are added. Add routes each material row into the matching FentedorSystemMaterialUsage.
 * GetFentedorMaterialUsages finds a system with a space-insensitive name comparison and returns
 * copies of its materials.
 */
using SAM.Core;
using System.Collections.Generic;

namespace Melbetia.Core.Fentedor
{
    public class FentedorSystemMaterialUsageManager
    {
        private Dictionary<FentedorSystemType, List<FentedorSystemMaterialUsage>> dictionary;

        public FentedorSystemMaterialUsageManager()
        {
            dictionary = new Dictionary<FentedorSystemType, List<FentedorSystemMaterialUsage>>();
        }

        /// <summary>
        /// Returns true only when a new material was stored. An Undefined type, a blank system or
        /// material name, or a material name already present for that system gives false. Systems
        /// are matched here by exact name, so names that differ only in spaces or case become
        /// separate groups.
        /// </summary>
        public bool Add(FentedorSystemType fentedorSystemType, string name, string materialName, string unit, double price, double quantity, double pricePerSquareMeter, double quantityPerSquareMeter)
        {
            if(fentedorSystemType == FentedorSystemType.Undefined || string.IsNullOrWhiteSpace(name) || string.IsNullOrWhiteSpace(materialName))
            {
                return false;
            }

            List<FentedorSystemMaterialUsage> fentedorSystemMaterialUsages = null;
            if(!dictionary.TryGetValue(fentedorSystemType, out fentedorSystemMaterialUsages))
            {
                fentedorSystemMaterialUsages = new List<FentedorSystemMaterialUsage>();
                dictionary[fentedorSystemType] = fentedorSystemMaterialUsages;
            }

            if (fentedorSystemMaterialUsages == null)
            {
                fentedorSystemMaterialUsages = new List<FentedorSystemMaterialUsage>();
                dictionary[fentedorSystemType] = fentedorSystemMaterialUsages;
            }

            FentedorSystemMaterialUsage fentedorSystemMaterialUsage = fentedorSystemMaterialUsages.Find(x => x.Name == name);
            if(fentedorSystemMaterialUsage == null)
            {
                fentedorSystemMaterialUsage = new FentedorSystemMaterialUsage(fentedorSystemType, name);
                fentedorSystemMaterialUsages.Add(fentedorSystemMaterialUsage);
            }

            return fentedorSystemMaterialUsage.Add(materialName, unit, price, quantity, pricePerSquareMeter, quantityPerSquareMeter) != null;
        }

        /// <summary>
        /// Removes spaces from both names before comparing them with the given comparison type and
        /// case rule. For example, Wall A 100 matches a stored WallA100 under the default exact,
        /// case-sensitive comparison. The first matching system in insertion order wins, and its
        /// materials come back as copies. No match, an Undefined type or a blank name gives null.
        /// </summary>
        public List<FentedorMaterialUsage> GetFentedorMaterialUsages(FentedorSystemType fentedorSystemType, string name, TextComparisonType textComparisonType = TextComparisonType.Equals, bool caseSensitive = true)
        {
            if (dictionary == null || fentedorSystemType == FentedorSystemType.Undefined || string.IsNullOrWhiteSpace(name))
            {
                return null;
            }

            List<FentedorSystemMaterialUsage> fentedorSystemMaterialUsages = null;
            if (!dictionary.TryGetValue(fentedorSystemType, out fentedorSystemMaterialUsages) || fentedorSystemMaterialUsages == null)
            {
                return null;
            }

            foreach (FentedorSystemMaterialUsage fentedorSystemMaterialUsage in fentedorSystemMaterialUsages)
            {
                if(SAM.Core.Query.Compare(name?.Replace(" ", string.Empty), fentedorSystemMaterialUsage.Name?.Replace(" ", string.Empty), textComparisonType, caseSensitive))
                {
                    return fentedorSystemMaterialUsage.FentedorMaterialUsages;
                }
            }

            return null;
        }
    }
}
