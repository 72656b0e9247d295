/*
 * Builds Fentedor domain objects: quantities from material usages and system instances, a
 * steel-support filter, and managers loaded from tab-separated text files. FentedorSystemManager
 * is the entry point that ties the rest together. It passes the translator on first and builds one
 * specification per entry of the specification path dictionary in parallel. It then loads the
 * building-type and material-usage managers concurrently and hands all three to a new system
 * manager. Both file loaders read with the core encoding, skip malformed rows instead of failing,
 * and return null when their path is blank or the file is absent.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Melbetia.Core.Fentedor
{
    public static class Create
    {
        /// <summary>
        /// Starts a quantity named after the material, with its unit and a zero amount; a null
        /// usage gives null.
        /// </summary>
        public static MelbetiaQuantity MelbetiaQuantity(this FentedorMaterialUsage fentedorMaterialUsage)
        {
            if(fentedorMaterialUsage == null)
            {
                return null;
            }

            return new MelbetiaQuantity(fentedorMaterialUsage.Name, fentedorMaterialUsage.Unit, 0);
        }

        /// <summary>
        /// Uses the instance's unique name and area with the fixed unit m2, so the quantity is a
        /// surface measure; a null instance gives null.
        /// </summary>
        public static MelbetiaQuantity MelbetiaQuantity(this FentedorSystemInstance fentedorSystemInstance)
        {
            if (fentedorSystemInstance == null)
            {
                return null;
            }

            return new MelbetiaQuantity(fentedorSystemInstance.UniqueName, "m2", fentedorSystemInstance.Area);
        }

        /// <summary>
        /// Treats every line of the building-types file as a tab-separated record of code, name and
        /// optional description. There is no header row, so the first line is parsed as data. Each
        /// accepted record is trimmed and added under its code, e.g. the line
        /// A1&lt;tab&gt;Office&lt;tab&gt;Open plan adds a type named Office with description Open
        /// plan under code A1.
        /// </summary>
        public static FentedorBuildingTypeManager FentedorBuildingTypeManager()
        {
            string path = Query.BuildingTypesPath();
            if(string.IsNullOrWhiteSpace(path) || !File.Exists(path))
            {
                return null;
            }

            string[] lines = File.ReadAllLines(path, Melbetia.Core.Query.Encoding());
            if(lines == null)
            {
                return null;
            }

            FentedorBuildingTypeManager fentedorBuildingTypeManager = new FentedorBuildingTypeManager();
            foreach(string line in lines)
            {
                string[] values = line?.Split('\t');
                // Rows with fewer than two columns, or with a blank code or name below, are
                // skipped rather than aborting the load.
                if(values == null || values.Length < 2)
                {
                    continue;
                }

                string buildingTypeCode = values[0];
                if(string.IsNullOrWhiteSpace(buildingTypeCode))
                {
                    continue;
                }

                string buildingTypeName = values[1];
                if(string.IsNullOrWhiteSpace(buildingTypeName))
                {
                    continue;
                }

                string buildingTypeDescription = null;
                // A missing or blank third column leaves the description null instead of an empty
                // string.
                if(values.Length > 2 && !string.IsNullOrWhiteSpace(values[2]))
                {
                    buildingTypeDescription = values[2];
                }

                fentedorBuildingTypeManager.Add(new FentedorBuildingType(buildingTypeName.Trim(), buildingTypeDescription?.Trim()), buildingTypeCode.Trim());
            }

            return fentedorBuildingTypeManager;
        }

        /// <summary>
        /// Only an empty description is turned into null; a whitespace-only description passes
        /// through unchanged.
        /// </summary>
        public static FentedorSteelSupportTypeFilter FentedorSteelSupportTypeFilter(this FentedorSteelSupportType fentedorSteelSupportType)
        {
            string description = Query.Description(fentedorSteelSupportType);
            if(string.IsNullOrEmpty(description))
            {
                description = null;
            }

            return new FentedorSteelSupportTypeFilter(description);
        }

        /// <summary>
        /// Returns null when there are no specification paths or no specification remains.
        /// Otherwise the manager also carries the building-type and material-usage managers, either
        /// of which may be null if its file was not found.
        /// </summary>
        public static FentedorSystemManager FentedorSystemManager(Melbetia.Translator.Translator translator)
        {
            // The translator is handed over here, before any specification is constructed in the
            // parallel loop.
            FentedorSpecification.Translate(translator);

            System.Collections.Generic.Dictionary<FentedorSystemType, string> dictionary = Melbetia.Core.Fentedor.Query.SpecificationFilePathDictionary();
            if (dictionary == null || dictionary.Count == 0)
            {
                return null;
            }

            // This is the fallback encoding; Query.Encoding below may pick a different one per
            // system type.
            System.Text.Encoding encoding_Default = Melbetia.Translator.Query.Encoding(translator);

            // Pre-sizing the list with nulls lets each parallel iteration write only its own
            // index, so no locking is needed and results keep the key order. For example, three
            // paths give slots 0, 1 and 2, each filled by one iteration.
            System.Collections.Generic.List<FentedorSpecification> fentedorSpecifications = System.Linq.Enumerable.ToList(System.Linq.Enumerable.Repeat<FentedorSpecification>(null, dictionary.Count));

            Parallel.For(0, dictionary.Count, (int i) =>
            {
                // Each iteration picks its key by position, so iteration i pairs the i-th key with
                // slot i of the list.
                FentedorSystemType fentedorSystemType = dictionary.Keys.ElementAt(i);

                System.Text.Encoding encoding = Query.Encoding(translator, fentedorSystemType, encoding_Default);

                FentedorSpecification fentedorSpecification = new FentedorSpecification(dictionary[fentedorSystemType], encoding, fentedorSystemType);
                fentedorSpecifications[i] = fentedorSpecification;
                return;
            });

            // Drops any slot still null before checking that at least one specification exists.
            fentedorSpecifications.RemoveAll(x => x == null);
            if (fentedorSpecifications == null || fentedorSpecifications.Count == 0)
            {
                return null;
            }

            // The two file loads are independent, so they run as concurrent tasks, and both must
            // finish before the manager is built. An exception in either surfaces from WaitAll.
            Task<FentedorBuildingTypeManager> task_FentedorBuildingTypeManager = Task.Factory.StartNew<FentedorBuildingTypeManager>(() => FentedorBuildingTypeManager());
            Task<FentedorSystemMaterialUsageManager> task_FentedorSystemMaterialUsageManager = Task.Factory.StartNew<FentedorSystemMaterialUsageManager>(() => FentedorSystemMaterialUsageManager());

            Task.WaitAll(task_FentedorBuildingTypeManager, task_FentedorSystemMaterialUsageManager);

            FentedorSystemManager fentedorSystemManager = new FentedorSystemManager(task_FentedorBuildingTypeManager.Result, task_FentedorSystemMaterialUsageManager.Result);
            fentedorSystemManager.Add(fentedorSpecifications);

            return fentedorSystemManager;
        }

        /// <summary>
        /// Loads per-system material consumption from a tab-separated file whose first line is a
        /// header, so at least one data line is required or null is returned. The columns are
        /// system-type label, system name, material name, unit, price, quantity, price per m2 and
        /// quantity per m2. Rows with fewer than eight columns or an unusable required field are
        /// skipped.
        /// </summary>
        public static FentedorSystemMaterialUsageManager FentedorSystemMaterialUsageManager()
        {
            string path = Query.MaterialsUsagePath();
            if (string.IsNullOrWhiteSpace(path) || !File.Exists(path))
            {
                return null;
            }

            List<string> lines = File.ReadAllLines(path, Melbetia.Core.Query.Encoding())?.ToList();
            if(lines == null)
            {
                return null;
            }

            if (lines.Count < 2)
            {
                return null;
            }

            // Drops the header row so only data rows are parsed.
            lines.RemoveAt(0);

            FentedorSystemMaterialUsageManager fentedorSystemMaterialUsageManager = new FentedorSystemMaterialUsageManager();
            foreach (string line in lines)
            {
                string[] values = line?.Split('\t');
                if (values == null || values.Length < 8)
                {
                    continue;
                }

                string fentedorSystemTypesString = values[0];
                FentedorSystemType fentedorSystemType = FentedorSystemType.Undefined;
                // The first column is trimmed, lowercased and matched against fixed labels. A
                // label with no case, or whose case assigns Undefined, makes the row skipped
                // below.
                switch (fentedorSystemTypesString.Trim().ToLower())
                {
                    case "kurtyny dymowe":
                        fentedorSystemType = FentedorSystemType.FireCurtain;
                        break;
                    case "obudowa konstrukcji nośnych":
                        fentedorSystemType = FentedorSystemType.SteelConstructionCasing;
                        break;
                    case "obudowa pionów instalacyjnych":
                        fentedorSystemType = FentedorSystemType.ShaftwallCasing;
                        break;
                    case "okładziny ścienne kotwione":
                        fentedorSystemType = FentedorSystemType.AnchoredWallCovering;
                        break;
                    case "okładziny ścienne wolnostojące":
                        fentedorSystemType = FentedorSystemType.DetachedWallCovering;
                        break;
                    case "ściany antywłamaniowe":
                        fentedorSystemType = FentedorSystemType.AntiburglaryWall;
                        break;
                    case "ściany działowe":
                        fentedorSystemType = FentedorSystemType.PartitionWall;
                        break;
                    case "sufity podwieszane":
                        fentedorSystemType = FentedorSystemType.SuspendedCeiling;
                        break;
                    case "sufity samonośne":
                        fentedorSystemType = FentedorSystemType.SelfsupportingCeiling;
                        break;
                    case "zabudowa dachów skośnych":
                        fentedorSystemType = FentedorSystemType.PitchedRoofCasing;
                        break;
                    case "zabudowa poddaszy":
                        fentedorSystemType = FentedorSystemType.Undefined;
                        break;
                }

                if(fentedorSystemType == FentedorSystemType.Undefined)
                {
                    continue;
                }

                string name = values[1]?.Trim();
                if(string.IsNullOrWhiteSpace(name))
                {
                    continue;
                }

                // Strips one pair of surrounding double quotes, e.g. "Wall 100" becomes Wall 100;
                // material names get the same treatment below.
                if(name.StartsWith("\"") && name.EndsWith("\""))
                {
                    name = name.Substring(1, name.Length - 2);
                }

                string materialName = values[2]?.Trim();
                if(string.IsNullOrWhiteSpace(materialName))
                {
                    continue;
                }

                if(materialName.StartsWith("\"") && materialName.EndsWith("\""))
                {
                    materialName = materialName.Substring(1, materialName.Length - 2);
                }

                string unit = values[3]?.Trim();
                if(string.IsNullOrWhiteSpace(unit))
                {
                    continue;
                }

                // Price, quantity and price per m2 are optional: an unparsable value becomes NaN
                // and the row is kept.
                if(!SAM.Core.Query.TryConvert(values[4], out double price) || double.IsNaN(price))
                {
                    price = double.NaN;
                }

                if(!SAM.Core.Query.TryConvert(values[5], out double quantity) || double.IsNaN(quantity))
                {
                    quantity = double.NaN;
                }

                if(!SAM.Core.Query.TryConvert(values[6], out double pricePerSquareMeter) || double.IsNaN(pricePerSquareMeter))
                {
                    pricePerSquareMeter = double.NaN;
                }

                // Quantity per m2 is required; a row without a valid number here is dropped.
                if(!SAM.Core.Query.TryConvert(values[7], out double quantityPerSquareMeter) || double.IsNaN(quantityPerSquareMeter))
                {
                    continue;
                }

                // The boolean result is ignored, so a repeated material under the same system name
                // is discarded without notice.
                fentedorSystemMaterialUsageManager.Add(fentedorSystemType, name, materialName, unit, price, quantity, pricePerSquareMeter, quantityPerSquareMeter);
            }

            return fentedorSystemMaterialUsageManager;
        }
    }
}
