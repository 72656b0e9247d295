/*
 * Finds the position of a named column in a DataTable, or in the DataTable of a steel construction
 * casing dimensions object. It returns -1 when the table or its columns are missing or no column
 * has that name. DimensionIndex_1, DimensionIndex_2 and SectionAreaIndex are built on it.
 */
using System.Data;

namespace Melbetia.Core.Fentedor
{
    public static partial class Query
    {
        public static int IndexOf(this FentedorSteelConstructionCasingDimensions fentedorSteelConstructionCasingDimensions, string columnName)
        {
            return IndexOf(fentedorSteelConstructionCasingDimensions?.DataTable, columnName);
        }

        public static int IndexOf(this DataTable dataTable, string columnName)
        {
            if (dataTable == null)
            {
                return -1;
            }

            DataColumnCollection dataColumnCollection = dataTable.Columns;
            if (dataColumnCollection == null)
            {
                return -1;
            }

            int index = dataColumnCollection.IndexOf(columnName);
            if (index != -1)
            {
                return index;
            }

            return -1;
        }
    }
}
