using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System;

namespace Melbetia.Core.Fentedor
{
    /// <summary>
    /// A Manager for retrieving and storing Systems by type
    /// </summary>
    public class FentedorSystemManager
    {
        private Dictionary<FentedorSystemType, List<FentedorSystem>> fentedorSystemDictionary;

        /// <summary>
        /// The Building Type Manager
        /// </summary>
        private FentedorBuildingTypeManager fentedorBuildingTypeManager;

        /// <summary>
        /// The Material Usage Manager
        /// </summary>
        private FentedorSystemMaterialUsageManager fentedorSystemMaterialUsageManager;

        /// <summary>
        /// The Constrution Casing Dimensions Manager
        /// </summary>
        private FentedorSteelConstructionCasingDimensionsManager fentedorSteelConstructionCasingDimensionsManager;

        /// <summary>
        /// Generates a new System Manager with empty references
        /// </summary>
        public FentedorSystemManager()
        {
            fentedorSystemDictionary = new Dictionary<FentedorSystemType, List<FentedorSystem>>();
        }

        /// <summary>
        /// Generates a new System Manager with manager references for Building Types and Material Usages
        /// </summary>
        /// <param name="fentedorBuildingTypeManager">A Manager for retrieving and storing Building Types by type</param>
        /// <param name="fentedorSystemMaterialUsageManager">A Manager for retrieving and storing Material Usages by type</param>
        public FentedorSystemManager(FentedorBuildingTypeManager fentedorBuildingTypeManager, FentedorSystemMaterialUsageManager fentedorSystemMaterialUsageManager)
        {
            fentedorSystemDictionary = new Dictionary<FentedorSystemType, List<FentedorSystem>>();

            this.fentedorBuildingTypeManager = fentedorBuildingTypeManager;
            this.fentedorSystemMaterialUsageManager = fentedorSystemMaterialUsageManager;
        }

        /// <summary>
        /// Adds a System to the Manager
        /// </summary>
        /// <param name="fentedorSystem">The System to add</param>
        /// <returns>True or False boolean indicating success</returns>
        public bool Add(FentedorSystem fentedorSystem)
        {
            if (fentedorSystem == null)
            {
                return false;
            }

            // Re-creates the dictionary defensively if it is ever null.
            if (fentedorSystemDictionary == null)
            {
                fentedorSystemDictionary = new Dictionary<FentedorSystemType, List<FentedorSystem>>();
            }

            List<FentedorSystem> fentedorSystems;
            if (!fentedorSystemDictionary.TryGetValue(fentedorSystem.FentedorSystemType, out fentedorSystems))
            {
                fentedorSystems = new List<FentedorSystem>();
                fentedorSystemDictionary[fentedorSystem.FentedorSystemType] = fentedorSystems;
            }

            // Duplicates are not checked. GetFentedorSystem returns the first match found, so a
            // later system with the same unique name is never returned by it.
            fentedorSystems.Add(fentedorSystem);


            return true;
        }

        /// <summary>
        /// Adds a List of Systems from a Specification to the Manager
        /// </summary>
        /// <param name="fentedorSpecification">The Specification to add</param>
        /// <returns>True or False boolean indicating success</returns>
        public bool Add(FentedorSpecification fentedorSpecification)
        {
            if (fentedorSpecification == null)
            {
                return false;
            }

            List<FentedorSystem> fentedorSystems = fentedorSpecification.GetFentedorSystems();
            if (fentedorSystems == null || fentedorSystems.Count == 0)
            {
                return false;
            }

            foreach (FentedorSystem fentedorSystem in fentedorSystems)
            {
                Add(fentedorSystem);
            }

            return true;
        }

        /// <summary>
        /// Adds a List of Systems from a Specification to the Manager in bulk
        /// </summary>
        /// <param name="fentedorSpecifications">The Specifications to add</param>
        /// <returns>True or False boolean indicating success</returns>
        public bool Add(IEnumerable<FentedorSpecification> fentedorSpecifications)
        {
            if(fentedorSpecifications == null || fentedorSpecifications.Count() == 0)
            {
                return false;
            }

            // Groups specifications by system type and creates a list for each type before the
            // parallel step. This way the parallel work only adds to lists that already exist and
            // never adds dictionary keys.
            Dictionary<FentedorSystemType, List<FentedorSpecification>> fentedorSpecifications_Dictionary = new Dictionary<FentedorSystemType, List<FentedorSpecification>>();
            foreach (FentedorSpecification fentedorSpecification in fentedorSpecifications)
            {
                List<FentedorSpecification> fentedorSpecifications_ByType;
                if (!fentedorSpecifications_Dictionary.TryGetValue(fentedorSpecification.FentedorSystemType, out fentedorSpecifications_ByType))
                {
                    fentedorSpecifications_ByType = new List<FentedorSpecification>();
                    fentedorSpecifications_Dictionary[fentedorSpecification.FentedorSystemType] = fentedorSpecifications_ByType;
                }

                fentedorSpecifications_ByType.Add(fentedorSpecification);

                List<FentedorSystem> fentedorSystems;
                // The check also replaces a list that is stored as null.
                if (!fentedorSystemDictionary.TryGetValue(fentedorSpecification.FentedorSystemType, out fentedorSystems) || fentedorSystems == null)
                {
                    fentedorSystemDictionary[fentedorSpecification.FentedorSystemType] = new List<FentedorSystem>();
                }
            }

            if (fentedorSpecifications_Dictionary == null || fentedorSpecifications_Dictionary.Count == 0)
            {
                return false;
            }

            // One task runs per system type, and every system in a specification shares that
            // specification's type. So each task should touch only the list for its own type.
            Parallel.ForEach(fentedorSpecifications_Dictionary, (keyValuePair) =>
             {
                 foreach (FentedorSpecification fentedorSpecification in keyValuePair.Value)
                 {
                     Add(fentedorSpecification);
                 }
             });

            return true;
        }

        /// <summary>
        /// Gets a list of all System Types in the Manager
        /// </summary>
        public IEnumerable<FentedorSystemType> FentedorSystemTypes
        {
            get
            {
                return fentedorSystemDictionary?.Keys;
            }
        }

        /// <summary>
        /// Returns a List of Systems of the provided Type filtered by optional Specification Parameter filters
        /// </summary>
        /// <param name="fentedorSystemType">Type of Systems to return</param>
        /// <param name="fentedorFilters">Filter Object Collection to filter the Systems</param>
        /// <returns>A new List of Systems of the provided Type filtered by optional Specification Parameter filters</returns>
        public List<FentedorSystem> GetFentedorSystems(FentedorSystemType fentedorSystemType, IEnumerable<IFentedorFilter> fentedorFilters = null)
        {
            if (fentedorSystemDictionary == null)
            {
                return null;
            }

            List<FentedorSystem> fentedorSystems;
            if (!fentedorSystemDictionary.TryGetValue(fentedorSystemType, out fentedorSystems) || fentedorSystems == null)
            {
                return null;
            }

            if (fentedorFilters != null)
            {
                // Unfiltered results are still copied below, so callers cannot change the stored
                // list.
                fentedorSystems = Query.Filter(fentedorSystems, fentedorFilters, fentedorSystemType == FentedorSystemType.SteelConstructionCasing);
            }

            return new List<FentedorSystem>(fentedorSystems);
        }

        /// <summary>
        /// Returns a List of Systems associated with the given Building Type
        /// </summary>
        /// <param name="fentedorBuildingType">The Building Type to reference when gathering the Systems</param>
        /// <param name="caseSensitive">Whether or not to use Case Sensitive comparison between Unique Names.</param>
        /// <param name="fentedorSystemType">As alternative to filtering Systems after gathering them, provide the optional System Type argument to filter the Systems directly.</param>
        /// <returns>A new List of Systems associated with the given Building Type</returns>
        public List<FentedorSystem> GetFentedorSystems(FentedorBuildingType fentedorBuildingType, bool caseSensitive = false, FentedorSystemType? fentedorSystemType = null)
        {
            if (fentedorBuildingType == null)
            {
                return null;
            }

            return GetFentedorSystems(new FentedorBuildingType[] { fentedorBuildingType }, caseSensitive, fentedorSystemType);
        }

        /// <summary>
        /// Returns a List of Systems associated with the given List of Building Types
        /// </summary>
        /// <param name="fentedorBuildingTypes">The Building Types to reference when gathering the Systems</param>
        /// <param name="caseSensitive">Whether or not to use Case Sensitive comparison between Unique Names.</param>
        /// <param name="fentedorSystemType">As alternative to filtering Systems after gathering them, provide the optional System Type argument to filter the Systems directly.</param>
        /// <returns>A new List of Systems associated with the given Building Types</returns>
        public List<FentedorSystem> GetFentedorSystems(IEnumerable<FentedorBuildingType> fentedorBuildingTypes, bool caseSensitive = false, FentedorSystemType? fentedorSystemType = null)
        {
            if (fentedorBuildingTypes == null)
            {
                return null;
            }

            List<FentedorSystem> result = new List<FentedorSystem>();

            HashSet<string> uniqueNames = new HashSet<string>();

            foreach (FentedorBuildingType fentedorBuildingType in fentedorBuildingTypes)
            {
                if (fentedorBuildingType == null)
                {
                    continue;
                }

                // Without a building type manager the result is always empty, never null.
                if (fentedorBuildingTypeManager == null)
                {
                    continue;
                }

                HashSet<string> uniqueNames_FentedorBuildingType = fentedorBuildingTypeManager.GetUniqueNames(fentedorBuildingType);
                if (uniqueNames_FentedorBuildingType == null)
                {
                    continue;
                }

                foreach (string uniqueName in uniqueNames_FentedorBuildingType)
                {
                    // A unique name shared by several building types is looked up only once, so
                    // each system appears once.
                    if (uniqueNames.Contains(uniqueName))
                    {
                        continue;
                    }

                    uniqueNames.Add(uniqueName);

                    FentedorSystem fentedorSystem = GetFentedorSystem(uniqueName, caseSensitive, fentedorSystemType);
                    if (fentedorSystem != null)
                    {
                        result.Add(fentedorSystem);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns a single System with the associated Unique Name
        /// </summary>
        /// <param name="uniqueName">The Unique Name to search for</param>
        /// <param name="caseSensitive">Whether or not to use Case Sensitive comparison between Unique Names.</param>
        /// <param name="fentedorSystemType">As alternative to filtering Systems after gathering them, provide the optional System Type argument to filter the Systems directly.</param>
        /// <returns>The System associated with the given Unique Name</returns>
        public FentedorSystem GetFentedorSystem(string uniqueName, bool caseSensitive = false, FentedorSystemType? fentedorSystemType = null)
        {
            if (string.IsNullOrWhiteSpace(uniqueName) || fentedorSystemDictionary == null || fentedorSystemDictionary.Count == 0)
            {
                return null;
            }

            string uniqueName_Temp = uniqueName;
            // Case is ignored by lowering both sides with ToLower, which uses the current culture.
            if (!caseSensitive)
            {
                uniqueName_Temp = uniqueName_Temp.ToLower();
            }

            // If no type is given, every type is searched in dictionary order and the first match
            // is returned.
            foreach (var keyValuePair in fentedorSystemDictionary)
            {
                if (fentedorSystemType != null && fentedorSystemType.HasValue && keyValuePair.Key != fentedorSystemType.Value)
                {
                    continue;
                }

                if (keyValuePair.Value == null || keyValuePair.Value.Count == 0)
                {
                    continue;
                }

                foreach (FentedorSystem fentedorSystem in keyValuePair.Value)
                {
                    string uniqueName_Temp_2 = fentedorSystem.UniqueName;
                    if (string.IsNullOrWhiteSpace(uniqueName_Temp_2))
                    {
                        continue;
                    }

                    if (!caseSensitive)
                    {
                        uniqueName_Temp_2 = uniqueName_Temp_2.ToLower();
                    }

                    if (uniqueName_Temp.Equals(uniqueName_Temp_2))
                    {
                        return fentedorSystem;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// A List of all Building Types in the Manager
        /// </summary>
        public IEnumerable<FentedorBuildingType> FentedorBuilidngTypes
        {
            get
            {
                return fentedorBuildingTypeManager?.FentedorBuildingTypes;
            }
        }

        /// <summary>
        /// Returns a List containing all Building Types with the associated System Unique Name
        /// </summary>
        /// <param name="uniqueName">The Unique Name to use when gathering the Building Types</param>
        /// <param name="caseSensitive">Whether or not to use Case Sensitive comparison between Unique Names.</param>
        /// <returns>A List containing all Building Types with the associated System Unique Name</returns>
        public List<FentedorBuildingType> GetFentedorBuilidngTypes(string uniqueName, bool caseSensitive = false)
        {
            return fentedorBuildingTypeManager?.GetFentedorBuildingTypes(uniqueName, caseSensitive);
        }

        /// <summary>
        /// Attemps to return a List containing all Material Usages associated with the given System
        /// </summary>
        /// <param name="fentedorSystem">System to reference to find Material Usages</param>
        /// <returns>A List containing all Material Usages associated with the given System</returns>
        public List<FentedorMaterialUsage> GetFentedorMaterialUsages(FentedorSystem fentedorSystem)
        {
            if (fentedorSystem == null || fentedorSystemMaterialUsageManager == null)
            {
                return null;
            }

            //Try getting Material Usages with exact string name comparison match
            List<FentedorMaterialUsage> fentedorMaterialUsages = fentedorSystemMaterialUsageManager.GetFentedorMaterialUsages(fentedorSystem.FentedorSystemType, fentedorSystem.Name);
            if (fentedorMaterialUsages == null || fentedorMaterialUsages.Count == 0)
            {
                //Failing initial search, try getting using less strict string name comparison
                fentedorMaterialUsages = fentedorSystemMaterialUsageManager.GetFentedorMaterialUsages(fentedorSystem.FentedorSystemType, fentedorSystem.Name, SAM.Core.TextComparisonType.Contains, false);
                if (fentedorMaterialUsages == null || fentedorMaterialUsages.Count == 0)
                {
                    //This is implemented beacuse it seems the name can be too specific with extra parameters added at the end still beyond straighforward to figure out what these are. Ex: "Nida 60/625" and "Sciana 270/625"
                    string name = fentedorSystem.Name.Trim().ToUpper();
                    // After ToUpper, a name with the ASCII spelling "SCIANA" would not match
                    // "ŚCIANA", so it stays in the name.
                    name = name.Replace("NIDA", string.Empty);
                    name = name.Replace("ŚCIANA", string.Empty);
                    name = name.Trim();

                    fentedorMaterialUsages = fentedorSystemMaterialUsageManager.GetFentedorMaterialUsages(fentedorSystem.FentedorSystemType, name, SAM.Core.TextComparisonType.Contains, false);
                }
            }

            return fentedorMaterialUsages;
        }

        /// <summary>
        /// Attemps to return a List containing all Material Usages associated with the given System
        /// </summary>
        /// <param name="fentedorSystemInstance">System Instance to reference to find Material Usages. The Instance only references the Type and Unique Name of the System</param>
        /// <returns>A List containing all Material Usages associated with the given System</returns>
        public List<FentedorMaterialUsage> GetFentedorMaterialUsages(FentedorSystemInstance fentedorSystemInstance)
        {
            FentedorSystem fentedorSystem = GetFentedorSystem(fentedorSystemInstance);
            if (fentedorSystem == null)
            {
                return null;
            }

            return GetFentedorMaterialUsages(fentedorSystem);
        }

        /// <summary>
        /// Returns a List of all Material Quantities associated with the given List of System Instances
        /// </summary>
        /// <param name="fentedorSystemInstances">List of System Instances to reference for getting the Quantities</param>
        /// <returns>A List of all Material Quantities associated with the given List of System Instances</returns>
        public List<MelbetiaQuantity> GetMaterialQuantities(IEnumerable<FentedorSystemInstance> fentedorSystemInstances)
        {
            if (fentedorSystemInstances == null)
            {
                return null;
            }

            List<MelbetiaQuantity> result = new List<MelbetiaQuantity>();
            foreach (FentedorSystemInstance fentedorSystemInstance in fentedorSystemInstances)
            {
                // Instances with no area, NaN area or negative area are skipped.
                double area = fentedorSystemInstance.Area;
                if (double.IsNaN(area) || area <= 0)
                {
                    continue;
                }

                List<FentedorMaterialUsage> fentedorMaterialUsages = GetFentedorMaterialUsages(fentedorSystemInstance);
                if (fentedorMaterialUsages == null)
                {
                    continue;
                }

                foreach (FentedorMaterialUsage fentedorMaterialUsage in fentedorMaterialUsages)
                {
                    if (fentedorMaterialUsage == null || string.IsNullOrWhiteSpace(fentedorMaterialUsage.Name))
                    {
                        continue;
                    }


                    // Zero or negative rates are dropped by the quantity check below. For example,
                    // 12.5 m² at 0.8 per m² gives 10.
                    double quantityPerSquereMeter = fentedorMaterialUsage.QuantityPerSquereMeter;
                    if (double.IsNaN(quantityPerSquereMeter))
                    {
                        continue;
                    }

                    double quantity = area * quantityPerSquereMeter;
                    if (double.IsNaN(quantity) || quantity <= 0)
                    {
                        continue;
                    }

                    // Totals are merged by both name and unit. The same material in two different
                    // units gives two entries.
                    MelbetiaQuantity melbetiaQuantity = result.Find(x => x.Unit == fentedorMaterialUsage.Unit && x.Name == fentedorMaterialUsage.Name);
                    if (melbetiaQuantity == null)
                    {
                        melbetiaQuantity = Create.MelbetiaQuantity(fentedorMaterialUsage);
                        result.Add(melbetiaQuantity);
                    }

                    melbetiaQuantity.Add(quantity);
                }
            }

            return result;
        }

        /// <summary>
        /// Returns a List of all System Quantities associated with the given List of System Instances
        /// </summary>
        /// <param name="fentedorSystemInstances">List of System Instances to reference for getting the Quantities</param>
        /// <returns>A List of all System Quantities associated with the given List of System Instances</returns>
        public List<MelbetiaQuantity> GetSystemQuantities(IEnumerable<FentedorSystemInstance> fentedorSystemInstances)
        {
            if (fentedorSystemInstances == null)
            {
                return null;
            }

            List<MelbetiaQuantity> result = new List<MelbetiaQuantity>();
            foreach (FentedorSystemInstance fentedorSystemInstance in fentedorSystemInstances)
            {
                double area = fentedorSystemInstance.Area;
                if (double.IsNaN(area) || area <= 0)
                {
                    continue;
                }

                string name = fentedorSystemInstance.UniqueName;
                if(string.IsNullOrWhiteSpace(name))
                {
                    continue;
                }

                // Totals are grouped by unique name only, so the same name under two system types
                // is merged into one total.
                MelbetiaQuantity melbetiaQuantity = result.Find(x => x.Name == name);
                if(melbetiaQuantity == null)
                {
                    // The first instance's area is assumed to be set by Create.MelbetiaQuantity,
                    // since Add is called only for later instances. Moving Add outside the else
                    // would need that checked.
                    melbetiaQuantity = Create.MelbetiaQuantity(fentedorSystemInstance);
                    result.Add(melbetiaQuantity);
                }
                else
                {
                    melbetiaQuantity.Add(fentedorSystemInstance.Area);
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the System associated with the provided System Type and Unique Name from the System Instance
        /// </summary>
        /// <param name="fentedorSystemInstance">System Instance to reference</param>
        /// <returns>System associated with the provided System Type and Unique Name</returns>
        public FentedorSystem GetFentedorSystem(FentedorSystemInstance fentedorSystemInstance)
        {
            if(fentedorSystemInstance == null)
            {
                return null;
            }

            if (fentedorSystemDictionary == null || fentedorSystemDictionary.Count == 0)
            {
                return null;
            }

            List<FentedorSystem> fentedorSystems;
            if(!fentedorSystemDictionary.TryGetValue(fentedorSystemInstance.FentedorSystemType, out fentedorSystems) || fentedorSystems == null || fentedorSystems.Count == 0)
            {
                return null;
            }

            // Unlike GetFentedorSystem(string), this match is exact and case sensitive, and it
            // searches only the instance's own type.
            return fentedorSystems.Find(x => x.UniqueName == fentedorSystemInstance.UniqueName);
        }

        /// <summary>
        /// Gets the Steel Construction Casing Table for the specific Steel Construction type provided. Table is built from the current state of Systems in the Manager
        /// </summary>
        /// <param name="fentedorSteelSupportType">Type to reference for gathering Dimension Information</param>
        /// <returns>Steel Construction Casing Table for the specific Steel Construction type provided</returns>
        public FentedorSteelConstructionCasingDimensions GetFentedorSteelConstructionCasingDimensions(FentedorSteelSupportType fentedorSteelSupportType)
        {
            if (fentedorSteelSupportType == FentedorSteelSupportType.Undefined)
            {
                return null;
            }

            if (fentedorSteelConstructionCasingDimensionsManager == null)
            {
                fentedorSteelConstructionCasingDimensionsManager = new FentedorSteelConstructionCasingDimensionsManager();
            }

            // The system list is always gathered, even when the table is already cached and that
            // list goes unused.
            return fentedorSteelConstructionCasingDimensionsManager.GetFentedorSteelConstructionCasingDimensions(fentedorSteelSupportType, GetFentedorSystems(FentedorSystemType.SteelConstructionCasing));
        }

        /// <summary>
        /// Gets a List of Steel Construction Casing Tables for the List of Steel Construction Types provided. Table is built from the current state of Systems in the Manager
        /// </summary>
        /// <param name="fentedorSteelSupportTypes">List of Steel Support Types to reference when building a Casing Table</param>
        /// <returns>A List of Steel Construction Casing Tables for the List of Steel Construction Types provided</returns>
        public List<FentedorSteelConstructionCasingDimensions> GetFentedorSteelConstructionCasingDimensionsList(IEnumerable<FentedorSteelSupportType> fentedorSteelSupportTypes)
        {
            if (fentedorSteelSupportTypes == null)
            {
                return null;
            }

            List<FentedorSteelConstructionCasingDimensions> result = new List<FentedorSteelConstructionCasingDimensions>();
            // Distinct stops the same type from being added twice. Undefined and failed builds
            // give null and are left out.
            foreach (FentedorSteelSupportType fentedorSteelSupportType in fentedorSteelSupportTypes.Distinct())
            {
                FentedorSteelConstructionCasingDimensions fentedorSteelConstructionCasingDimensions = GetFentedorSteelConstructionCasingDimensions(fentedorSteelSupportType);
                if (fentedorSteelConstructionCasingDimensions != null)
                {
                    result.Add(fentedorSteelConstructionCasingDimensions);
                }
            }

            return result;
        }
    }
}
