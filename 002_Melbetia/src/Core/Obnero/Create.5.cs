/*
 * Loads expansion-joint systems from every ".spec" file in the dilatation directory into one
 * ObneroDilatationManager. ObneroDilatationSystems reads one file as a CSV, with headers in row 0
 * and the encoding from Melbetia.Core.Query.Encoding, and turns each row that has a name into a
 * system. Most columns are flags that count only when the cell converts to the integer 1. These
 * flags select wall or floor use, heavy or light partitions, and the protected sides. Missing
 * width bounds are left open-ended, and the EI column lists fire resistances as comma-separated
 * numbers.
 */
using Melbetia.Core.Obnero;
using SAM.Core;
using System;
using System.Collections.Generic;
using System.IO;

namespace Melbetia.Core.Obnero
{
    public static partial class Create
    {
        public static ObneroDilatationManager ObneroDilatationManager()
        {
            string directory = Query.DilatationDirectory();
            if (!Directory.Exists(directory))
            {
                return null;
            }

            string[] paths = Directory.GetFiles(directory, "*.spec");
            if (paths == null || paths.Length == 0)
            {
                return null;
            }

            ObneroDilatationManager result = new ObneroDilatationManager();
            // Files are read one after another. A file that yields null is skipped and the others
            // still load.
            foreach (string path in paths)
            {
                List<ObneroDilatationSystem> obneroDilatationSystemList = ObneroDilatationSystems(path);
                if (obneroDilatationSystemList == null)
                {
                    continue;
                }

                obneroDilatationSystemList.ForEach(x => result.Add(x));
            }

            return result;
        }

        public static List<ObneroDilatationSystem> ObneroDilatationSystems(string path)
        {
            if (string.IsNullOrWhiteSpace(path) || !File.Exists(path))
            {
                return null;
            }

            DelimitedFileTable delimitedFileTable = SAM.Core.Create.DelimitedFileTable(DelimitedFileType.Csv, path, headerIndex_ColumnIndex: 0, headerIndex_RowIndex: 0, encoding: Melbetia.Core.Query.Encoding());
            List<ObneroDilatationSystem> result = new List<ObneroDilatationSystem>();

            // Column indexes are looked up once per file. Only the name is required for each row;
            // every other cell is read through TryGetValue, so a failed read just leaves that flag
            // or value unset.
            int index_Name = delimitedFileTable.GetColumnIndex("Rodzina Revit");
            int index_Wall = delimitedFileTable.GetColumnIndex("Sciana");
            int index_Floor = delimitedFileTable.GetColumnIndex("Strop");

            int index_FirePreformance = delimitedFileTable.GetColumnIndex("EI");

            int index_Massive = delimitedFileTable.GetColumnIndex("Przegroda masywna");
            int index_Light = delimitedFileTable.GetColumnIndex("Przegroda lekka");

            int index_DilatationWidth_Max = delimitedFileTable.GetColumnIndex("Szerokosc dylatacji max");
            int index_DilatationWidth_Min = delimitedFileTable.GetColumnIndex("Szerokosc dylatacji min");

            int index_Bilateral = delimitedFileTable.GetColumnIndex("Zabezpieczenie obustronne");
            int index_Internal = delimitedFileTable.GetColumnIndex("Zabezpieczenie wewnetrzne");
            int index_External = delimitedFileTable.GetColumnIndex("Zabezpieczenie zewnetrzne");

            for (int i = 0; i < delimitedFileTable.RowCount; i++)
            {
                // A row whose name cell cannot be read or is blank is skipped.
                if (!delimitedFileTable.TryGetValue<string>(i, index_Name, out string name) || string.IsNullOrWhiteSpace(name))
                {
                    continue;
                }

                int value_Int;

                string @string;
                List<ObneroCompartmentationType> obneroCompartmentationTypeList = new List<ObneroCompartmentationType>();
                // A flag is set only when its cell converts to the integer 1: "1" sets it, while
                // "0", a blank cell or other text does not. Wall and floor may both be set, and
                // the ObneroDilatationType extension then picks one type from the list.
                if (delimitedFileTable.TryGetValue<string>(i, index_Wall, out @string) && SAM.Core.Query.TryConvert(@string, out value_Int) && value_Int == 1)
                {
                    obneroCompartmentationTypeList.Add(ObneroCompartmentationType.Wall);
                }
                if (delimitedFileTable.TryGetValue<string>(i, index_Floor, out @string) && SAM.Core.Query.TryConvert(@string, out value_Int) && value_Int == 1)
                {
                    obneroCompartmentationTypeList.Add(ObneroCompartmentationType.Floor);
                }

                ObneroDilatationType obneroDilatationType = obneroCompartmentationTypeList.ObneroDilatationType();

                // A HashSet, so heavy and light each appear at most once.
                HashSet<ObneroDilatationCompartmentType> obneroDilatationCompartmentTypes = new HashSet<ObneroDilatationCompartmentType>();

                if (delimitedFileTable.TryGetValue<string>(i, index_Massive, out @string) && SAM.Core.Query.TryConvert(@string, out value_Int) && value_Int == 1)
                {
                    obneroDilatationCompartmentTypes.Add(ObneroDilatationCompartmentType.Heavy);
                }

                if (delimitedFileTable.TryGetValue<string>(i, index_Light, out @string) && SAM.Core.Query.TryConvert(@string, out value_Int) && value_Int == 1)
                {
                    obneroDilatationCompartmentTypes.Add(ObneroDilatationCompartmentType.Light);
                }


                double value_Double;

                // A missing or unreadable minimum becomes double.MinValue, and a missing maximum
                // becomes double.MaxValue. An absent bound therefore leaves that side of the width
                // range open rather than NaN.
                double width_Min = delimitedFileTable.TryGetValue<string>(i, index_DilatationWidth_Min, out @string) && SAM.Core.Query.TryConvert(@string, out value_Double) && !double.IsNaN(value_Double) ? value_Double : double.MinValue;
                double width_Max = delimitedFileTable.TryGetValue<string>(i, index_DilatationWidth_Max, out @string) && SAM.Core.Query.TryConvert(@string, out value_Double) && !double.IsNaN(value_Double) ? value_Double : double.MaxValue;
                List<ObneroFirePerformance> firePreformanceList = new List<ObneroFirePerformance>();
                
                // The EI cell may hold several values, such as "60, 120". Each part is trimmed,
                // converted, and matched by exact equality against the number
                // Query.FirePreformance gives for each enum member; the first match in enum order
                // is kept. Parts that do not convert, or that match no member, are dropped.
                if (delimitedFileTable.TryGetValue<string>(i, index_FirePreformance, out @string) && !string.IsNullOrWhiteSpace(@string))
                {
                    string[] strings_Temp = @string.Split(',');
                    foreach (string string_Temp in strings_Temp)
                    {
                        if(SAM.Core.Query.TryConvert(string_Temp?.Trim(), out value_Double))
                        {
                            foreach (ObneroFirePerformance obneroFirePerformance in Enum.GetValues(typeof(ObneroFirePerformance)))
                            {
                                double value = Query.FirePreformance(obneroFirePerformance);
                                if(value_Double == value)
                                {
                                    firePreformanceList.Add(obneroFirePerformance);
                                    break;
                                }
                            }
                        }
                    }
                }

                // Sides are added in the order external, internal, bilateral, each at most once. A
                // row may list none.
                List<ObneroProtectionSide> obneroProtectionSideList = new List<ObneroProtectionSide>();
                if (delimitedFileTable.TryGetValue<string>(i, index_External, out @string) && SAM.Core.Query.TryConvert(@string, out value_Int) && value_Int == 1)
                {
                    obneroProtectionSideList.Add(ObneroProtectionSide.External);
                }
                if (delimitedFileTable.TryGetValue<string>(i, index_Internal, out @string) && SAM.Core.Query.TryConvert(@string, out value_Int) && value_Int == 1)
                {
                    obneroProtectionSideList.Add(ObneroProtectionSide.Internal);
                }
                if (delimitedFileTable.TryGetValue<string>(i, index_Bilateral, out @string) && SAM.Core.Query.TryConvert(@string, out value_Int) && value_Int == 1)
                {
                    obneroProtectionSideList.Add(ObneroProtectionSide.Bilateral);
                }

                ObneroDilatationSystem obneroDilatationSystem = new ObneroDilatationSystem(name, firePreformanceList, obneroDilatationType, width_Min, width_Max, obneroProtectionSideList, obneroDilatationCompartmentTypes);

                result.Add(obneroDilatationSystem);
            }

            return result;
        }
    }
}
