/*
 * Keeps a catalogue of systems in two stores and answers lookups over them. Add files ordinary
 * systems by system type. It files fire-stopping systems by compartmentation type and also records
 * each one's penetration material in a nested index of compartmentation type, then product type,
 * then a set of materials. The list methods read only that index, and a null argument means every
 * enum value. GetObneroSystems merges both stores, applies the caller's filters and narrows the
 * result to T. Every store is created lazily inside Add, so before the first matching Add the list
 * methods return null and GetObneroSystems returns an empty list.
 */
using SAM.Core;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace Melbetia.Core.Obnero
{
    public class ObneroSystemManager
    {
        /// <summary>
        /// Ordinary systems, one list per ObneroSystemType, keyed by the type read when Add ran. It
        /// stays null until the first non-fire-stopping system is added.
        /// </summary>
        private Dictionary<ObneroSystemType, List<ObneroSystem>> obneroSystemDictionary;
        /// <summary>
        /// Fire-stopping systems, one list per compartmentation type. Add writes only here for
        /// them, never to the type dictionary above.
        /// </summary>
        private Dictionary<ObneroSystemCompartmentationType, List<ObneroFireStoppingSystem>> obneroFireStoppingSystemDictionary;

        /// <summary>
        /// Index used only by the list methods: compartmentation type, then penetration product
        /// type, then a set of materials. The sets merge repeats, so two systems that share all
        /// three values leave one material entry. The shown code adds entries but never removes
        /// them.
        /// </summary>
        private Dictionary<ObneroSystemCompartmentationType, Dictionary<ObneroSystemPenetrationProductType, HashSet<ObneroSystemPenetrationMaterial>>> obneroSystemPenetrationMaterialDictionary;

        /// <summary>
        /// The four managers below are stored as given to the constructor and handed out unchanged
        /// by the read-only properties at the end of the class.
        /// </summary>
        private ObneroDuctManager obneroDuctManager;
        private ObneroAccessoryManager obneroAccessoryManager;
        private ObneroCasingManager obneroCasingManager;
        private ObneroDilatationManager obneroDilatationManager;

        /// <summary>
        /// No argument is checked, so a null manager is stored as null and its property later
        /// returns null.
        /// </summary>
        public ObneroSystemManager(ObneroAccessoryManager obneroAccessoryManager, ObneroDuctManager obneroDuctManager, ObneroCasingManager obneroCasingManager, ObneroDilatationManager obneroDilatationManager)
        {
            this.obneroAccessoryManager = obneroAccessoryManager;
            this.obneroDuctManager = obneroDuctManager;
            this.obneroCasingManager = obneroCasingManager;
            this.obneroDilatationManager = obneroDilatationManager;
        }

        /// <summary>
        /// Returns false only for a null system and true for everything else, including a repeat.
        /// The result of recording the penetration material is ignored, so a material already known
        /// still yields true.
        /// </summary>
        public bool Add(ObneroSystem obneroSystem)
        {
            if (obneroSystem == null)
            {
                return false;
            }

            // Fire-stopping systems go only into the compartment dictionary, keyed by
            // compartmentation type, never into the type dictionary. That is why
            // GetObneroSystems has to merge the two stores. Their penetration materials are also
            // recorded so the list methods can offer them.
            if (obneroSystem is ObneroFireStoppingSystem)
            {
                ObneroFireStoppingSystem obneroFireStoppingSystem = (ObneroFireStoppingSystem)obneroSystem;

                // Created on first use. That is why every reader checks this field for null before
                // touching it.
                if (obneroFireStoppingSystemDictionary == null)
                {
                    obneroFireStoppingSystemDictionary = new Dictionary<ObneroSystemCompartmentationType, List<ObneroFireStoppingSystem>>();
                }

                // The compartmentation type is read once here. A system whose type is Undefined is
                // still filed, under the Undefined key.
                if (!obneroFireStoppingSystemDictionary.TryGetValue(obneroFireStoppingSystem.ObneroSystemCompartmentationType, out List<ObneroFireStoppingSystem> obneroFireStoppingSystems))
                {
                    obneroFireStoppingSystems = new List<ObneroFireStoppingSystem>();
                    obneroFireStoppingSystemDictionary[obneroFireStoppingSystem.ObneroSystemCompartmentationType] = obneroFireStoppingSystems;
                }
                // Duplicates are not checked, so adding the same system twice lists it twice in
                // GetObneroSystems.
                obneroFireStoppingSystems.Add(obneroFireStoppingSystem);

                AddObneroSystemPenetrationMaterial(obneroFireStoppingSystem);

                return true;
            }

            // Non-fire-stopping path. The system is filed under its own ObneroSystemType, whatever
            // that value is.
            if (obneroSystemDictionary == null)
            {
                obneroSystemDictionary = new Dictionary<ObneroSystemType, List<ObneroSystem>>();
            }

            if (!obneroSystemDictionary.TryGetValue(obneroSystem.ObneroSystemType, out List<ObneroSystem> obneroSystems))
            {
                obneroSystems = new List<ObneroSystem>();
                obneroSystemDictionary[obneroSystem.ObneroSystemType] = obneroSystems;
            }
            obneroSystems.Add(obneroSystem);

            return true;
        }

        /// <summary>
        /// Walks the two levels of the index and creates any missing dictionary or set on the way.
        /// It returns the set's Add result, which is false when the material is already present for
        /// that compartmentation and product pair. For example, two systems that both carry (C1,
        /// P1, M1) give true and then false.
        /// </summary>
        private bool AddObneroSystemPenetrationMaterial(ObneroFireStoppingSystem obneroFireStoppingSystem)
        {
            if(obneroFireStoppingSystem == null)
            {
                return false;
            }

            if (obneroSystemPenetrationMaterialDictionary == null)
            {
                // The outer dictionary and its first key are created in the same call. So once
                // this field is non-null it always holds at least one compartmentation entry.
                obneroSystemPenetrationMaterialDictionary = new Dictionary<ObneroSystemCompartmentationType, Dictionary<ObneroSystemPenetrationProductType, HashSet<ObneroSystemPenetrationMaterial>>>();
            }

            ObneroSystemCompartmentationType key_1 = obneroFireStoppingSystem.ObneroSystemCompartmentationType;
            if(!obneroSystemPenetrationMaterialDictionary.TryGetValue(key_1, out Dictionary<ObneroSystemPenetrationProductType, HashSet<ObneroSystemPenetrationMaterial>> dictionaryPenetrationProductType))
            {
                dictionaryPenetrationProductType = new Dictionary<ObneroSystemPenetrationProductType, HashSet<ObneroSystemPenetrationMaterial>>();
                obneroSystemPenetrationMaterialDictionary[key_1] = dictionaryPenetrationProductType;
            }
            
            ObneroSystemPenetrationProductType key_2 = obneroFireStoppingSystem.ObneroSystemPenetrationProductType;
            if(!dictionaryPenetrationProductType.TryGetValue(key_2, out HashSet<ObneroSystemPenetrationMaterial> penetrationMaterials))
            {
                penetrationMaterials = new HashSet<ObneroSystemPenetrationMaterial>();
                dictionaryPenetrationProductType[key_2] = penetrationMaterials;
            }

            return penetrationMaterials.Add(obneroFireStoppingSystem.ObneroSystemPenetrationMaterial);
        }

        /// <summary>
        /// Get ObneroSystemCompartmentationTypes
        /// </summary>
        public HashSet<ObneroSystemCompartmentationType> GetObneroSystemCompartmentationTypes()
        {
            // Returns null, not an empty set, when no fire-stopping system has been added. Once
            // one has been added, the set returned is non-empty, by the rule noted on the index
            // creation above.
            if (obneroSystemPenetrationMaterialDictionary == null)
            {
                return null;
            }

            // A fresh set is built so that callers who change it cannot alter the index keys.
            HashSet<ObneroSystemCompartmentationType> result = new HashSet<ObneroSystemCompartmentationType>();
            foreach (ObneroSystemCompartmentationType obneroSystemCompartmentationType in obneroSystemPenetrationMaterialDictionary.Keys)
            {
                result.Add(obneroSystemCompartmentationType);
            }

            return result;
        }

        /// <summary>
        /// Get ObneroSystemPenetrationProductTypes
        /// </summary>
        public HashSet<ObneroSystemPenetrationProductType> GetObneroSystemPenetrationProductTypes(IEnumerable<ObneroSystemCompartmentationType> obneroSystemCompartmentationTypes = null)
        {
            // Null rather than an empty set signals that nothing has been indexed. Callers must
            // check for null before iterating.
            if(obneroSystemPenetrationMaterialDictionary == null || obneroSystemPenetrationMaterialDictionary.Count == 0)
            {
                return null;
            }

            HashSet<ObneroSystemCompartmentationType> obneroSystemCompartmentationTypes_Temp = null;
            // Only null widens the search to every enum value. An empty collection is not null, so
            // it selects no compartmentation types and yields an empty, non-null set.
            if(obneroSystemCompartmentationTypes == null)
            {
                obneroSystemCompartmentationTypes_Temp = new HashSet<ObneroSystemCompartmentationType>();
                foreach (ObneroSystemCompartmentationType obneroSystemCompartmentationType in Enum.GetValues(typeof(ObneroSystemCompartmentationType)))
                {
                    obneroSystemCompartmentationTypes_Temp.Add(obneroSystemCompartmentationType);
                }
            }
            else
            {
                // Copying into a set drops duplicates in the caller's sequence, so each
                // compartmentation type is looked up once.
                obneroSystemCompartmentationTypes_Temp = new HashSet<ObneroSystemCompartmentationType>(obneroSystemCompartmentationTypes);
            }

            HashSet<ObneroSystemPenetrationProductType> result = new HashSet<ObneroSystemPenetrationProductType>();
            // Requested types with no indexed systems are skipped silently. Product types are
            // merged across the chosen compartments, so P1 found under both C1 and C2 appears
            // once.
            foreach (ObneroSystemCompartmentationType obneroSystemCompartmentationType in obneroSystemCompartmentationTypes_Temp)
            {
                if (obneroSystemPenetrationMaterialDictionary.TryGetValue(obneroSystemCompartmentationType, out Dictionary<ObneroSystemPenetrationProductType, HashSet<ObneroSystemPenetrationMaterial>> dictionaryPenetrationProductType))
                {
                    foreach (KeyValuePair<ObneroSystemPenetrationProductType, HashSet<ObneroSystemPenetrationMaterial>> keyValuePair in dictionaryPenetrationProductType)
                    {
                        result.Add(keyValuePair.Key);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Single-value form. A null or missing value means every compartmentation type, and a
        /// value is wrapped in a one-element array.
        /// </summary>
        public HashSet<ObneroSystemPenetrationProductType> GetObneroSystemPenetrationProductTypes(ObneroSystemCompartmentationType? obneroSystemCompartmentationType)
        {
            if(!obneroSystemCompartmentationType.HasValue || obneroSystemCompartmentationType == null)
            {
                // The cast binds the null to the enumerable overload, so the call does not resolve
                // back to this method.
                return GetObneroSystemPenetrationProductTypes((IEnumerable<ObneroSystemCompartmentationType>)null);
            }

            return GetObneroSystemPenetrationProductTypes(new ObneroSystemCompartmentationType[] { obneroSystemCompartmentationType.Value });
        }

        /// <summary>
        /// Get ObneroSystemPenetrationMaterials
        /// </summary>
        public HashSet<ObneroSystemPenetrationMaterial> GetObneroSystemPenetrationMaterials(ObneroSystemCompartmentationType? obneroSystemCompartmentationType, ObneroSystemPenetrationProductType? obneroSystemPenetrationProductType)
        {
            // Each nullable argument becomes either a one-element list or null. The enumerable
            // overload reads null as every value of that enum.
            List<ObneroSystemCompartmentationType> obneroSystemCompartmentationTypes = null;
            if (obneroSystemCompartmentationType.HasValue && obneroSystemCompartmentationType != null)
            {
                obneroSystemCompartmentationTypes = new List<ObneroSystemCompartmentationType> { (ObneroSystemCompartmentationType)obneroSystemCompartmentationType };
            }

            List<ObneroSystemPenetrationProductType> obneroSystemPenetrationProductTypes = null;
            if (obneroSystemPenetrationProductType.HasValue && obneroSystemPenetrationProductType != null)
            {
                obneroSystemPenetrationProductTypes = new List<ObneroSystemPenetrationProductType> { (ObneroSystemPenetrationProductType)obneroSystemPenetrationProductType };
            }

            return GetObneroSystemPenetrationMaterials(obneroSystemCompartmentationTypes, obneroSystemPenetrationProductTypes);
        }

        /// <summary>
        /// Get ObneroSystemPenetrationMaterials
        /// </summary>
        public HashSet<ObneroSystemPenetrationMaterial> GetObneroSystemPenetrationMaterials(IEnumerable<ObneroSystemCompartmentationType> obneroSystemCompartmentationTypes = null, IEnumerable<ObneroSystemPenetrationProductType> obneroSystemPenetrationProductTypes = null)
        {
            // Same null-on-empty rule as the product-type lookup. A caller gets null before any
            // fire-stopping system exists, even when the filters name valid types.
            if (obneroSystemPenetrationMaterialDictionary == null || obneroSystemPenetrationMaterialDictionary.Count == 0)
            {
                return null;
            }

            HashSet<ObneroSystemCompartmentationType> obneroSystemCompartmentationTypes_Temp = null;
            if (obneroSystemCompartmentationTypes == null)
            {
                obneroSystemCompartmentationTypes_Temp = new HashSet<ObneroSystemCompartmentationType>();
                foreach (ObneroSystemCompartmentationType obneroSystemCompartmentationType in Enum.GetValues(typeof(ObneroSystemCompartmentationType)))
                {
                    obneroSystemCompartmentationTypes_Temp.Add(obneroSystemCompartmentationType);
                }
            }
            else
            {
                obneroSystemCompartmentationTypes_Temp = new HashSet<ObneroSystemCompartmentationType>(obneroSystemCompartmentationTypes);
            }

            // The product-type argument follows the same rule as the compartmentation argument:
            // null means all, and an empty collection means none.
            HashSet<ObneroSystemPenetrationProductType> obneroSystemPenetrationProductTypes_Temp = null;
            if (obneroSystemPenetrationProductTypes == null)
            {
                obneroSystemPenetrationProductTypes_Temp = new HashSet<ObneroSystemPenetrationProductType>();
                foreach (ObneroSystemPenetrationProductType obneroSystemPenetrationProductType in Enum.GetValues(typeof(ObneroSystemPenetrationProductType)))
                {
                    obneroSystemPenetrationProductTypes_Temp.Add(obneroSystemPenetrationProductType);
                }
            }
            else
            {
                obneroSystemPenetrationProductTypes_Temp = new HashSet<ObneroSystemPenetrationProductType>(obneroSystemPenetrationProductTypes);
            }

            HashSet<ObneroSystemPenetrationMaterial> result = new HashSet<ObneroSystemPenetrationMaterial>();
            // Worked example: index C1 → {P1: {M1, M2}, P2: {M3}}. The call (C1, P2) gives {M3},
            // (C1, null) gives {M1, M2, M3}, and (C2, null) gives an empty set because C2 has no
            // entry.
            foreach (ObneroSystemCompartmentationType obneroSystemCompartmentationType in obneroSystemCompartmentationTypes_Temp)
            {
                if (obneroSystemPenetrationMaterialDictionary.TryGetValue(obneroSystemCompartmentationType, out Dictionary<ObneroSystemPenetrationProductType, HashSet<ObneroSystemPenetrationMaterial>> dictionaryPenetrationProductType))
                {
                    foreach (KeyValuePair<ObneroSystemPenetrationProductType, HashSet<ObneroSystemPenetrationMaterial>> keyValuePair in dictionaryPenetrationProductType)
                    {
                        // Product types are filtered inside each compartment. A compartment that
                        // has only unrequested product types adds nothing.
                        if (!obneroSystemPenetrationProductTypes_Temp.Contains(keyValuePair.Key))
                        {
                            continue;
                        }

                        foreach(ObneroSystemPenetrationMaterial obneroSystemPenetrationMaterial in keyValuePair.Value)
                        {
                            result.Add(obneroSystemPenetrationMaterial);
                        }
                        
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// With a system type given, only that type's list is taken from the ordinary store.
        /// Fire-stopping systems join only when that type is FireStopping. With no type given, both
        /// stores are read in full, ordinary lists first. The result is a new list, so callers may
        /// change it freely.
        /// </summary>
        public List<T> GetObneroSystems<T>(ObneroSystemType? obneroSystemType = null, IEnumerable<IObneroFilter> obneroFilters = null) where T : ObneroSystem
        {
            List<ObneroSystem> result = new List<ObneroSystem>();

            if (obneroSystemType.HasValue && obneroSystemType != null)
            {
                if(obneroSystemDictionary != null)
                {
                    // An ordinary system whose own type is FireStopping would be picked up here as
                    // well as from the fire-stopping store.
                    if (obneroSystemDictionary.TryGetValue(obneroSystemType.Value, out List<ObneroSystem> obneroSystems) && obneroSystems != null)
                    {
                        result.AddRange(obneroSystems);
                    }
                }

                if (obneroFireStoppingSystemDictionary != null)
                {
                    if (obneroSystemType.Value == ObneroSystemType.FireStopping)
                    {
                        // Only the first compartmentation filter in the sequence is used for this
                        // lookup. The full filter sequence is still passed to Query.Filter below,
                        // so this step only narrows the candidates gathered before that.
                        ObneroSystemCompartmentationTypeFilter obneroSystemCompartmentationTypeFilter = obneroFilters?.ToList().Find((x) => x is ObneroSystemCompartmentationTypeFilter) as ObneroSystemCompartmentationTypeFilter;
                        // A missing filter, or one set to Undefined, falls through to every
                        // compartmentation list. Systems filed under the Undefined key are
                        // therefore reachable only through that path.
                        if (obneroSystemCompartmentationTypeFilter != null && obneroSystemCompartmentationTypeFilter.ObneroSystemCompartmentationType != ObneroSystemCompartmentationType.Undefined)
                        {
                            if (obneroFireStoppingSystemDictionary.TryGetValue(obneroSystemCompartmentationTypeFilter.ObneroSystemCompartmentationType, out List<ObneroFireStoppingSystem> obneroFireStoppingSystems) && obneroFireStoppingSystems != null)
                            {
                                result.AddRange(obneroFireStoppingSystems);
                            }
                        }
                        else
                        {
                            // Every compartment list is appended in dictionary order. A system
                            // added twice under one key appears twice in the result.
                            foreach (KeyValuePair<ObneroSystemCompartmentationType, List<ObneroFireStoppingSystem>> keyValuePair in obneroFireStoppingSystemDictionary)
                            {
                                if (keyValuePair.Value == null)
                                {
                                    continue;
                                }

                                result.AddRange(keyValuePair.Value);
                            }
                        }
                    }
                }
            }
            else
            {
                if(obneroSystemDictionary != null)
                {
                    // No type given, so every ordinary list is appended regardless of its key.
                    foreach (KeyValuePair<ObneroSystemType, List<ObneroSystem>> keyValuePair in obneroSystemDictionary)
                    {
                        if (keyValuePair.Value == null)
                        {
                            continue;
                        }

                        result.AddRange(keyValuePair.Value);
                    }
                }

                if (obneroFireStoppingSystemDictionary != null)
                {
                    // Fire-stopping systems are appended after all ordinary systems, so in this
                    // branch they always come last.
                    foreach (KeyValuePair<ObneroSystemCompartmentationType, List<ObneroFireStoppingSystem>> keyValuePair in obneroFireStoppingSystemDictionary)
                    {
                        if (keyValuePair.Value == null)
                        {
                            continue;
                        }

                        result.AddRange(keyValuePair.Value);
                    }
                }
            }

            if (obneroFilters != null)
            {
                // Skipped entirely when no filters are given. The filtering is delegated to SAM's
                // Query.Filter, called with false as its third argument.
                result = Query.Filter<ObneroSystem>(result, obneroFilters, false);
            }

            // The filter runs on the base type first, then systems that are not T are dropped.
            // With T as ObneroSystem nothing is removed. With T as ObneroFireStoppingSystem
            // only fire-stopping entries remain.
            List<T> result_Temp = new List<T>();
            foreach(ObneroSystem obneroSystem in result)
            {
                if(!(obneroSystem is T))
                {
                    continue;
                }

                // The cast cannot fail, because the type test above has already passed.
                result_Temp.Add((T)obneroSystem);
            }

            return result_Temp;

        }

        /// <summary>
        /// Read-only access to the duct manager passed to the constructor. The field is never
        /// reassigned in this class.
        /// </summary>
        public ObneroDuctManager ObneroDuctManager
        {
            get
            {
                return obneroDuctManager;
            }
        }

        /// <summary>
        /// Returns the accessory manager passed to the constructor, null if null was given.
        /// </summary>
        public ObneroAccessoryManager ObneroAccessoryManager
        {
            get
            {
                return obneroAccessoryManager;
            }
        }

        /// <summary>
        /// Returns the casing manager passed to the constructor.
        /// </summary>
        public ObneroCasingManager ObneroCasingManager
        {
            get
            {
                return obneroCasingManager;
            }
        }

        /// <summary>
        /// Returns the dilatation manager passed to the constructor.
        /// </summary>
        public ObneroDilatationManager ObneroDilatationManager
        {
            get
            {
                return obneroDilatationManager;
            }
        }
    }
}
