/*
 * Loads a tab-delimited UTF-8 table of system data and gives typed access to its cells by row
 * index and column name. After the base constructor runs, each column whose header name Query.Type
 * maps to double has its values converted. The GetValue overloads return default on any failure,
 * while TryGetValue reports the failure. HeaderName collects the header texts that callers pass as
 * column names.
 */
using SAM.Core;
using System;
using System.Text;

namespace Melbetia.Core.Obnero
{
    public class ObneroSpecification : MelbetiaSpecification
    {
        private ObneroSystemType obneroSystemType;

        public ObneroSpecification(string path, ObneroSystemType obneroSystemType, int headerCount = 2)
            : base(path, headerCount)
        {
            this.obneroSystemType = obneroSystemType;
            // delimitedFileTable is inherited and may still be null at this point; if so, the
            // constructor ends without converting any column.
            if (delimitedFileTable == null)
            {
                return;
            }

            System.Collections.Generic.List<string> names = delimitedFileTable.GetColumnNames();
            if(names == null || names.Count == 0)
            {
                return;
            }

            // A column is skipped unless Query.Type yields double for its name, and it is also
            // skipped when its index comes back as -1.
            foreach(string names_Temp in names)
            {
                Type type = Query.Type(names_Temp);
                if(type != typeof(double))
                {
                    continue;
                }

                int index = delimitedFileTable.GetColumnIndex(names_Temp);
                if (index == -1)
                {
                    continue;
                }

                delimitedFileTable.ConvertValues(index, new double?());
            }
        }

        public override void Load(string path, int headerCount = 2)
        {
            // Each call replaces delimitedFileTable with a freshly built table and passes
            // headerCount through unchanged.
            delimitedFileTable = SAM.Core.Create.DelimitedFileTable(SAM.Core.DelimitedFileType.TabDelimited, path, 0, headerCount, Encoding.UTF8);

        }

        /// <summary>
        /// Reads RowCount directly, so it throws if no table has been loaded.
        /// </summary>
        public int Count
        {
            get
            {
                return delimitedFileTable.RowCount;
            }
        }

        /// <summary>
        /// A failed conversion returns default(T). For an int column, a stored 0 and an unreadable
        /// cell both give 0; use TryGetValue to tell them apart.
        /// </summary>
        public T GetValue<T>(int index, string name)
        {
            if(!SAM.Core.Query.TryConvert(delimitedFileTable[index, name], out T result))
            {
                return default;
            }

            return result;
        }

        public T GetValue<T>(int index, string name, TextComparisonType textComparisonType)
        {
            // Takes the first column whose name matches under textComparisonType. If no column
            // matches, it returns default(T) without reading any cell.
            int columnIndex = delimitedFileTable.GetColumnNames().FindIndex(x => SAM.Core.Query.Compare(x, name, textComparisonType, true));
            if (columnIndex == -1)
            {
                return default;
            }

            if (!SAM.Core.Query.TryConvert(delimitedFileTable[index, columnIndex], out T result))
            {
                return default;
            }

            return result;
        }

        public bool TryGetValue<T>(int index, string name, out T value)
        {
            value = default;
            // Only -1 and a null name are rejected here; any other index goes straight to the
            // table indexer.
            if(index == -1 || name == null)
            {
                return false;
            }

            int columnIndex = delimitedFileTable.GetColumnIndex(name);
            if (columnIndex == -1)
            {
                return false;
            }

            if (!SAM.Core.Query.TryConvert(delimitedFileTable[index, columnIndex], out T result))
            {
                return false;
            }

            value = result;

            return true;
        }

        /// <summary>
        /// Holds only Id_1, not the other id headers.
        /// </summary>
        public static string[] HeaderNames { get; } = new string[] { HeaderName.Id_1 };

        /// <summary>
        /// Header texts as they appear in the source table. SectionFactor_4Sides and
        /// SectionFactor_4Sides_Web hold the same text, so both refer to one column.
        /// </summary>
        public static class HeaderName
        {
            public const string Id_1 = "SystemLookupNr";
            public const string Id_2 = "SysVarLookupNr";
            public const string Id_3 = "SysVarName";

            public const string Name = "SystemCommercialName";
            public const string CompartmentationType = "SysVarCompartmentationType";
            public const string CompartmentationThicknessMin = "SysVarCompartmentationThickness";
            public const string FireResistance = "SysVarFireResistance";

            public const string PenetrationProductType = "SysVarPenetrationProductType";
            public const string Markets = "SysVarMarket";
            public const string PenetrationMaterial = "SysVarPenetrationMaterial";
            public const string ProductDiameter = "SysVarProductDiameter";
            public const string PipeDiameterMin = "SysVarPipeDiameter";
            public const string PipeDiameterMax = "SysVarPipeDiameterMax";
            public const string PipeWallThicknessMin = "SysVarPipeWallThickness";
            public const string PipeWallThicknessMax = "SysVarPipeWallThicknessMax";
            public const string PipeInsulationType = "SysVarPipeInsulationType";

            public const string Id_StructuralProtection_1 = "Column1";
            public const string Id_StructuralProtection_2 = "Klucz nazwy przekroju##other##";

            public const string SectionFactor_4Sides = "U/A m-1 4stron";
            public const string SectionFactor_3Sides = "U/A m-1 3stronny";

            public const string SectionFactor_4Sides_Web = "U/A m-1 4stron";
            public const string SectionFactor_3Sides_Web = "U/A m-1 3stronny środnik";

            public const string SectionFactor_4Sides_Flange = "U/A 4 st kontur";
            public const string SectionFactor_3Sides_Flange = "U/A 3 st kontur";
            public const string SectionFactor = "U/A";
        }
    }
}
