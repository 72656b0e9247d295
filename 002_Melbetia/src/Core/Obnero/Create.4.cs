/*
 * Reads one compartmentation CSV, with its header in row 1, into ObneroCompartmentationSystem
 * objects. Eight named columns are required, and if any one is missing the whole file yields null;
 * the lagging-thickness column is optional. Each row with a construction type and a fire class
 * becomes one system. Its fire class is normalised to an "R" form and its lagging cell is parsed
 * into a minimum and a maximum.
 */
using SAM.Core;
using System.Collections.Generic;
using System.IO;

namespace Melbetia.Core.Obnero
{
    public static partial class Create
    {
        public static List<ObneroCompartmentationSystem> ObneroCompartmentationSystems(string path)
        {
            if (string.IsNullOrWhiteSpace(path) || !File.Exists(path))
            {
                return null;
            }

            List<ObneroCompartmentationSystem> result = new List<ObneroCompartmentationSystem>();
            DelimitedFileTable delimitedFileTable = SAM.Core.Create.DelimitedFileTable(DelimitedFileType.Csv, path, headerIndex_ColumnIndex: 0, headerIndex_RowIndex: 1);
            if (delimitedFileTable == null)
            {
                return null;
            }

            int index_Type = delimitedFileTable.GetColumnIndex("Typ konstrukcji");
            if (index_Type == -1)
            {
                return null;
            }

            int index_FirePerformance = delimitedFileTable.GetColumnIndex("Klasa odporności ogniowej (R)EI");
            if (index_FirePerformance == -1)
            {
                return null;
            }

            int index_Comments = delimitedFileTable.GetColumnIndex("Komentarze");
            if (index_Comments == -1)
            {
                return null;
            }


            int index_SystemLookupNr = delimitedFileTable.GetColumnIndex("Nazwa w rezultatach w interfejsice");
            if (index_SystemLookupNr == -1)
            {
                return null;
            }

            int index_FamilyName = delimitedFileTable.GetColumnIndex("Nazwa rodziny");
            if (index_FamilyName == -1)
            {
                return null;
            }

            int index_SystemName = delimitedFileTable.GetColumnIndex("Rodzaj");
            if (index_SystemName == -1)
            {
                return null;
            }

            int index_SystemCommercialName = delimitedFileTable.GetColumnIndex("Wariant");
            if (index_SystemCommercialName == -1)
            {
                return null;
            }

            int index_SystemFamily = delimitedFileTable.GetColumnIndex("Kategoria rodziny");
            if (index_SystemFamily == -1)
            {
                return null;
            }

            // Unlike the columns above, this one is not required. Without it, every system gets
            // NaN for both lagging bounds.
            int index_LaggingRange = delimitedFileTable.GetColumnIndex("Grubość istniejącej otuliny [mm]");


            for (int i = 0; i < delimitedFileTable.RowCount; i++)
            {
                // A row with a blank construction type is skipped before any other cell is read.
                string @string = delimitedFileTable[i, index_Type]?.ToString();
                if (string.IsNullOrWhiteSpace(@string))
                {
                    continue;
                }

                ObneroCompartmentationType obneroCompartmentationType = SAM.Core.Query.Enum<ObneroCompartmentationType>(@string);

                string name_System_FirePerformance = delimitedFileTable[i, index_FirePerformance]?.ToString();

                // A blank fire class also skips the row, even though its construction type was
                // read.
                if (string.IsNullOrWhiteSpace(name_System_FirePerformance))
                {
                    continue;
                }
                // A "REI" prefix is replaced by "R", so "REI60" becomes "R60" and both spellings
                // map to the same enum member.
                if (name_System_FirePerformance.StartsWith("REI"))
                {
                    name_System_FirePerformance = string.Format("R{0}", name_System_FirePerformance.Substring(3));
                }
                ObneroFirePerformance obneroFirePerformance = SAM.Core.Query.Enum<ObneroFirePerformance>(name_System_FirePerformance);
                // When the text names no member, an "R" prefix is tried next, so a bare "60"
                // becomes "R60". If that also fails, the row is still added with the result of
                // that second parse.
                if (obneroFirePerformance == ObneroFirePerformance.Undefined)
                {
                    obneroFirePerformance = SAM.Core.Query.Enum<ObneroFirePerformance>($"R{name_System_FirePerformance}");
                }

                // The comments cell becomes the description and may be null. The other name cells
                // below are also read without any blank check.
                string description = delimitedFileTable[i, index_Comments]?.ToString();

                string name_System_SystemLookupNr = delimitedFileTable[i, index_SystemLookupNr]?.ToString();
                string name_System_FamilyName = delimitedFileTable[i, index_FamilyName]?.ToString();
                string name_System_SystemName = delimitedFileTable[i, index_SystemName]?.ToString();
                string name_System_SystemCommercialName = delimitedFileTable[i, index_SystemCommercialName]?.ToString();
                string name_System_SystemFamily = delimitedFileTable[i, index_SystemFamily]?.ToString();


                double laggingRange_Min = double.NaN;
                double laggingRange_Max = double.NaN;

                // A lagging value that Query.TryGetLaggingThickness cannot read resets both bounds
                // to NaN, so a partly filled result from a failed parse is never stored.
                if (index_LaggingRange != -1)
                {
                    string range = delimitedFileTable[i, index_LaggingRange]?.ToString();
                    if (!Query.TryGetLaggingThickness(range, out laggingRange_Min, out laggingRange_Max))
                    {
                        laggingRange_Min = double.NaN;
                        laggingRange_Max = double.NaN;
                    }
                }

                // The lookup number serves as both the system's id and unique name; the family name
                // is its name.
                ObneroCompartmentationSystem obneroCompartmentationSystem = new ObneroCompartmentationSystem(name_System_SystemLookupNr, name_System_SystemLookupNr, name_System_FamilyName, description, obneroCompartmentationType, obneroFirePerformance, name_System_SystemName, name_System_SystemCommercialName, name_System_SystemFamily, laggingRange_Min, laggingRange_Max);

                result.Add(obneroCompartmentationSystem);
            }

            return result;
        }
    }
}
