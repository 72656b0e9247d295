/*
 * Loads casing systems from every ".spec" file in the casing directory into one
 * ObneroCasingManager. ObneroCasingSystems reads one file as a structural-protection specification
 * and picks a profile family from the file name. It then turns each row into a system that carries
 * its names and a list of section factors, keyed by the number of exposed sides and, for some
 * columns, by flange or web. ObneroCasingManager calls it once per file and adds the systems in
 * file order. A missing directory, or one without ".spec" files, gives null.
 */
using Melbetia.Core.Obnero;
using SAM.Core;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Melbetia.Core.Obnero
{
    public static partial class Create
    {
        public static ObneroCasingManager ObneroCasingManager()
        {
            string directory = Query.CasingDirectory();
            if (!Directory.Exists(directory))
            {
                return null;
            }

            string[] paths = Directory.GetFiles(directory, "*.spec");
            if (paths == null || paths.Length == 0)
            {
                return null;
            }

            ObneroCasingManager result = new ObneroCasingManager();

            // One slot per file keeps the results in the same order as paths. A file that yields
            // null leaves its slot null, and the null-conditional ForEach below skips it.
            List<List<ObneroCasingSystem>> obneroCasingSystemList = Enumerable.Repeat<List<ObneroCasingSystem>>(null, paths.Length).ToList();
            for (int i = 0; i < paths.Length; i++)
            {
                obneroCasingSystemList[i] = ObneroCasingSystems(paths[i]);
            }

            foreach (List<ObneroCasingSystem> obneroCasingSystemList_Temp in obneroCasingSystemList)
            {
                obneroCasingSystemList_Temp?.ForEach(x => result.Add(x));
            }

            return result;
        }
        
        public static List<ObneroCasingSystem> ObneroCasingSystems(string path)
        {
            if (string.IsNullOrWhiteSpace(path) || !File.Exists(path))
            {
                return null;
            }

            ObneroSpecification obneroSpecification = new ObneroSpecification(path, ObneroSystemType.StructuralProtection);
            if (obneroSpecification == null)
            {
                return null;
            }

            string name = System.IO.Path.GetFileNameWithoutExtension(path);


            ObneroProfileFamily obneroProfileFamily = ObneroProfileFamily.Undefined;

            List<ObneroProfileFamily> obneroProfileFamilyList = new List<ObneroProfileFamily>();

            // The first of two candidates is the family the query derives from the file name. The
            // second, found in the loop below, is the first enum member in enum order whose
            // lowercase name occurs in the lowercase file name.
            obneroProfileFamily = Query.ObneroProfileFamily(name, ObneroProfileShape.Undefined);
            if (obneroProfileFamily != ObneroProfileFamily.Undefined)
            {
                obneroProfileFamilyList.Add(obneroProfileFamily);
                // This is reset so that the final choice comes only from the sorted candidate
                // list.
                obneroProfileFamily = ObneroProfileFamily.Undefined;
            }

            foreach (ObneroProfileFamily obneroProfileFamily_Temp in Enum.GetValues(typeof(ObneroProfileFamily)))
            {
                if (name.ToLower().Trim().Contains(obneroProfileFamily_Temp.ToString().ToLower()))
                {
                    obneroProfileFamilyList.Add(obneroProfileFamily_Temp);
                    break;
                }
            }
                
            if (obneroProfileFamilyList != null && obneroProfileFamilyList.Count != 0)
            {
                // Sorting by name length, longest first, makes the longer of the two candidates
                // win. For example, if the query returns a member with a short name and the enum
                // scan finds one with a longer name, the longer one is used.
                obneroProfileFamilyList.Sort((x, y) => y.ToString().Length.CompareTo(x.ToString().Length));
                obneroProfileFamily = obneroProfileFamilyList[0];
            }

            if (obneroProfileFamily == ObneroProfileFamily.Undefined)
            {
                obneroProfileFamily = Query.ObneroProfileFamily(name, ObneroProfileShape.Undefined);
            }

            List<ObneroCasingSystem> result = new List<ObneroCasingSystem>();
            for (int i = 0; i < obneroSpecification.Count; i++)
            {
                // "Column1" supplies the row name and the second column supplies the result name.
                // When only one of them is filled, it is copied into the other, and a row with
                // both blank is skipped.
                string name_Temp = obneroSpecification.GetValue<string>(i, "Column1");//Name
                string name_Result = obneroSpecification.GetValue<string>(i, "Klucz nazwy przekroju##other##");

                if(string.IsNullOrWhiteSpace(name_Temp) && string.IsNullOrWhiteSpace(name_Result))
                {
                    continue;
                }

                if (string.IsNullOrWhiteSpace(name_Temp))
                {
                    name_Temp = name_Result;
                }

                if (string.IsNullOrWhiteSpace(name_Result))
                {
                    name_Result = name_Temp;
                }

                List<ObneroSectionFactor> obneroSectionFactorList = new List<ObneroSectionFactor>();

                double sectionFactor;

                
                // A three-sided factor is stored for both three and two sides, so a lookup for two
                // exposed sides finds the same value. NaN values are never stored.
                if(obneroSpecification.TryGetValue<double>(i, "U/A m-1 3stronny", out sectionFactor) && !double.IsNaN(sectionFactor))
                {
                    obneroSectionFactorList.Add(new ObneroSectionFactor(3, sectionFactor));
                    obneroSectionFactorList.Add(new ObneroSectionFactor(2, sectionFactor));
                }

                if (obneroSpecification.TryGetValue<double>(i, "U/A m-1 4stron", out sectionFactor) && !double.IsNaN(sectionFactor))
                {
                    obneroSectionFactorList.Add(new ObneroSectionFactor(4, sectionFactor));
                }

                // The two "kontur" columns give factors tied to the flange; the "środnik" column
                // below gives one tied to the web.
                if (obneroSpecification.TryGetValue<double>(i, "U/A 3 st kontur", out sectionFactor) && !double.IsNaN(sectionFactor))
                {
                    obneroSectionFactorList.Add(new ObneroSectionFactor(ObneroStructuralProtectionType.Flange, 3, sectionFactor));
                }

                if (obneroSpecification.TryGetValue<double>(i, "U/A 4 st kontur", out sectionFactor) && !double.IsNaN(sectionFactor))
                {
                    obneroSectionFactorList.Add(new ObneroSectionFactor(ObneroStructuralProtectionType.Flange, 4, sectionFactor));
                }


                if (obneroSpecification.TryGetValue<double>(i, "U/A m-1 3stronny środnik", out sectionFactor) && !double.IsNaN(sectionFactor))
                {
                    obneroSectionFactorList.Add(new ObneroSectionFactor(ObneroStructuralProtectionType.Web, 3, sectionFactor));
                }

                // This reads the same "U/A m-1 4stron" column as the general four-sided factor.
                // When that cell is present, its value is stored twice: once without a protection
                // type and once for the web.
                if (obneroSpecification.TryGetValue<double>(i, "U/A m-1 4stron", out sectionFactor) && !double.IsNaN(sectionFactor))
                {
                    obneroSectionFactorList.Add(new ObneroSectionFactor(ObneroStructuralProtectionType.Web, 4, sectionFactor));
                }


                // name_Temp is passed as both the second and the third argument, and name_Result
                // as the fourth.
                ObneroCasingSystem obneroCasingSystem_Temp = new ObneroCasingSystem(obneroProfileFamily, name_Temp, name_Temp, name_Result, null, obneroSectionFactorList);
                result.Add(obneroCasingSystem_Temp);
            }
                

            return result;
        }
    }
}
