/*
 * Assembles the complete ObneroSystemManager from the specification directory of the executing
 * assembly. It first gathers ".spec" paths for each system-type folder, with structural protection
 * split further into one folder per product named by its Description. It then builds the
 * accessory, duct, casing and dilatation managers and passes them to the system manager's
 * constructor. Fire-stopping, compartmentation and structural-protection files are then parsed in
 * parallel within each group, and their systems are added to the manager. A missing specification
 * directory gives null.
 */
using SAM.Core;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace Melbetia.Core.Obnero
{
    public static partial class Create
    {
        public static ObneroSystemManager ObneroSystemManager()
        {
            string directory = Melbetia.Core.Query.SpecyficationDirectory(Assembly.GetExecutingAssembly());
            if (!Directory.Exists(directory))
            {
                return null;
            }

            Dictionary<ObneroSystemType, List<string>> paths = new Dictionary<ObneroSystemType, List<string>>();

            Dictionary<ObneroStructuralProtectionProduct, List<string>> paths_StructuralProtection = new Dictionary<ObneroStructuralProtectionProduct, List<string>>();

            foreach (ObneroSystemType obneroSystemType in System.Enum.GetValues(typeof(ObneroSystemType)))
            {
                // Each system type looks in a subfolder named after its enum member. A missing
                // folder, or one without ".spec" files, adds no entry, so the dictionaries hold
                // only non-empty path lists.
                string directory_SystemType = Path.Combine(directory, obneroSystemType.ToString());
                if (!Directory.Exists(directory_SystemType))
                {
                    continue;
                }

                if (obneroSystemType == ObneroSystemType.StructuralProtection)
                {
                    foreach (ObneroStructuralProtectionProduct obneroStructuralProtectionProduct in Enum.GetValues(typeof(ObneroStructuralProtectionProduct)))
                    {
                        // Structural-protection files sit one level deeper, in a folder named by
                        // the product's Description(). Keying them by product lets the parser
                        // below receive the product with each file.
                        string directory_StructuralProtection = Path.Combine(directory_SystemType, obneroStructuralProtectionProduct.Description());
                        if (!Directory.Exists(directory_StructuralProtection))
                        {
                            continue;
                        }

                        string[] paths_Temp = Directory.GetFiles(directory_StructuralProtection, "*.spec");
                        if (paths_Temp == null || paths_Temp.Length == 0)
                        {
                            continue;
                        }

                        paths_StructuralProtection[obneroStructuralProtectionProduct] = new List<string>();
                        foreach (string path in paths_Temp)
                        {
                            paths_StructuralProtection[obneroStructuralProtectionProduct].Add(path);
                        }
                    }
                }
                else
                {
                    string[] paths_Temp = Directory.GetFiles(directory_SystemType, "*.spec");
                    if (paths_Temp == null || paths_Temp.Length == 0)
                    {
                        continue;
                    }

                    paths[obneroSystemType] = new List<string>();

                    foreach (string path in paths_Temp)
                    {
                        paths[obneroSystemType].Add(path);
                    }
                }
            }

            // These four managers load from their own locations and may each be null. They are
            // passed to the constructor as returned.
            ObneroAccessoryManager obneroAccessoryManager = Create.ObneroAccessoryManager();
            ObneroDuctManager obneroDuctManager = Create.ObneroDuctManager();
            ObneroCasingManager obneroCasingManager = Create.ObneroCasingManager();
            ObneroDilatationManager obneroDilatationManager = Create.ObneroDilatationManager();


            ObneroSystemManager result = new ObneroSystemManager(obneroAccessoryManager, obneroDuctManager, obneroCasingManager, obneroDilatationManager);

            foreach (KeyValuePair<ObneroSystemType, List<string>> keyValuePair in paths)
            {
                // Only fire-stopping and compartmentation paths are parsed in this switch.
                // Structural protection was collected separately and is handled in the loop after
                // it.
                switch (keyValuePair.Key)
                {
                    case ObneroSystemType.FireStopping:

                        // Each parallel iteration writes only to its own preset slot, so the list
                        // is never resized concurrently. The adds to result happen afterwards on
                        // one thread and in file order, which keeps the manager's insertion order
                        // the same between runs. Files that yield null are skipped.
                        List<List<ObneroFireStoppingSystem>> obneroFireStoppingSystemList = Enumerable.Repeat<List<ObneroFireStoppingSystem>>(null, keyValuePair.Value.Count).ToList();
                        Parallel.For(0, obneroFireStoppingSystemList.Count, (int i) =>
                        {
                            obneroFireStoppingSystemList[i] = Create.ObneroFireStoppingSystems(keyValuePair.Value[i]);
                        });

                        foreach (List<ObneroFireStoppingSystem> obneroFireStoppingSystemList_Temp in obneroFireStoppingSystemList)
                        {
                            obneroFireStoppingSystemList_Temp?.ForEach(x => result.Add(x));
                        }
                        break;

                    case ObneroSystemType.Compartmentation:

                        List<List<ObneroCompartmentationSystem>> obneroCompartmentationSystemList = Enumerable.Repeat<List<ObneroCompartmentationSystem>>(null, keyValuePair.Value.Count).ToList();
                        Parallel.For(0, obneroCompartmentationSystemList.Count, (int i) =>
                        {
                            obneroCompartmentationSystemList[i] = Create.ObneroCompartmentationSystems(keyValuePair.Value[i]);
                        });

                        foreach (List<ObneroCompartmentationSystem> obneroCompartmentationSystemList_Temp in obneroCompartmentationSystemList)
                        {
                            obneroCompartmentationSystemList_Temp?.ForEach(x => result.Add(x));
                        }
                        break;
                }
            }

            foreach (KeyValuePair<ObneroStructuralProtectionProduct, List<string>> keyValuePair in paths_StructuralProtection)
            {
                List<List<ObneroStructuralProtectionSystem>> obneroStructuralProtectionSystemList = Enumerable.Repeat<List<ObneroStructuralProtectionSystem>>(null, keyValuePair.Value.Count).ToList();
                // The same slot-per-file pattern is used here; each product's files get that
                // product passed to the parser.
                Parallel.For(0, obneroStructuralProtectionSystemList.Count, (int i) =>
                {
                    obneroStructuralProtectionSystemList[i] = Create.ObneroStructuralProtectionSystems(keyValuePair.Key, keyValuePair.Value[i]);
                });

                foreach (List<ObneroStructuralProtectionSystem> obneroStructuralProtectionSystemList_Temp in obneroStructuralProtectionSystemList)
                {
                    obneroStructuralProtectionSystemList_Temp?.ForEach(x => result.Add(x));
                }
            }

            return result;
        }
    }
}
