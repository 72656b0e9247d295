/*
 * Maps building types to sets of unique names, so callers can register a type, attach names to it
 * and find which types carry a given name. The dictionary is created on the first valid Add, so
 * until then the property and both lookups return null. Types are keyed by value equality, so two
 * FentedorBuildingType instances with the same name and sub-name share one set, and one name may
 * belong to several types.
 */
using System;
using System.Collections.Generic;

namespace Melbetia.Core.Fentedor
{
    public class FentedorBuildingTypeManager
    {
        private Dictionary<FentedorBuildingType, HashSet<string>> dictionary;

        public FentedorBuildingTypeManager()
        {

        }

        public bool Add(FentedorBuildingType fentedorBuildingType, string uniqueName)
        {
            // Blank names are rejected before the type is registered, so such a call leaves the
            // manager unchanged.
            if(string.IsNullOrWhiteSpace(uniqueName))
            {
                return false;
            }

            if(!Add(fentedorBuildingType))
            {
                return false;
            }

            // HashSet.Add returns false for a name the type already has, even though the type is
            // registered.
            return dictionary[fentedorBuildingType].Add(uniqueName);
        }

        public bool Add(FentedorBuildingType fentedorBuildingType)
        {
            if(fentedorBuildingType == null)
            {
                return false;
            }

            if (dictionary == null)
            {
                dictionary = new Dictionary<FentedorBuildingType, HashSet<string>>();
            }

            // Returns true for new and already-registered types alike; an existing set is kept,
            // not replaced.
            if (!dictionary.TryGetValue(fentedorBuildingType, out HashSet<string> uniqueNames))
            {
                uniqueNames = new HashSet<string>();
                dictionary[fentedorBuildingType] = uniqueNames;
            }

            return true;
        }

        public IEnumerable<FentedorBuildingType> FentedorBuildingTypes
        {
            get
            {
                return dictionary?.Keys;
            }
        }

        public List<FentedorBuildingType> GetFentedorBuildingTypes(string uniqueName, bool caseSensitive = false)
        {
            if(string.IsNullOrWhiteSpace(uniqueName) || dictionary == null)
            {
                return null;
            }

            string name = uniqueName;
            // Query and stored names are both lowered with the current culture, so "Flat-A"
            // matches "flat-a".
            if(!caseSensitive)
            {
                name = name.ToLower();
            }

            List<FentedorBuildingType> result = new List<FentedorBuildingType>();
            foreach (KeyValuePair<FentedorBuildingType, HashSet<string>> keyValuePair in dictionary)
            {
                if (keyValuePair.Value == null)
                {
                    continue;
                }

                if (caseSensitive)
                {
                    if (keyValuePair.Value.Contains(name))
                    {
                        result.Add(keyValuePair.Key);
                    }
                }
                else // Not case sensitive
                {
                    foreach (string uniqueNameList in keyValuePair.Value)
                    {
                        if (name.Equals(uniqueNameList?.ToLower()))
                        {
                            result.Add(keyValuePair.Key);
                            // Stops at the first match so each type appears at most once; no match
                            // gives an empty list, not null.
                            break;
                        }
                    }
                }
            }

            return result;
        }

        public HashSet<string> GetUniqueNames(FentedorBuildingType fentedorBuildingType)
        {
            if(fentedorBuildingType ==null || dictionary == null)
            {
                return null;
            }

            if (!dictionary.TryGetValue(fentedorBuildingType, out HashSet<string> uniqueNames) || uniqueNames == null)
            {
                return null;
            }

            // Returns a copy, so callers cannot change the stored names.
            return new HashSet<string>(uniqueNames);
        }
    }
}
