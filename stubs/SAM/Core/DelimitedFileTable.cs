// Stand-in for SAM.Core.DelimitedFileTable (SAM, which no registry serves): a table read from a
// delimited text file with a row of column names.
using System.Collections.Generic;
using System.Linq;

namespace SAM.Core
{
    public class DelimitedFileTable
    {
        private List<string> columnNames;
        private List<object[]> rows;

        public DelimitedFileTable(IEnumerable<string> columnNames, IEnumerable<object[]> rows)
        {
            this.columnNames = new List<string>(columnNames);
            this.rows = new List<object[]>(rows);
        }

        public int ColumnCount
        {
            get
            {
                return columnNames.Count;
            }
        }

        public int RowCount
        {
            get
            {
                return rows.Count;
            }
        }

        public object this[int rowIndex, int columnIndex]
        {
            get
            {
                if (rowIndex < 0 || rowIndex >= rows.Count || columnIndex < 0 || columnIndex >= rows[rowIndex].Length)
                    return null;

                return rows[rowIndex][columnIndex];
            }
        }

        public object this[int rowIndex, string columnName]
        {
            get
            {
                return this[rowIndex, GetColumnIndex(columnName)];
            }
        }

        public int GetColumnIndex(string columnName)
        {
            return columnNames.IndexOf(columnName);
        }

        public string GetColumnName(int columnIndex)
        {
            return columnIndex < 0 || columnIndex >= columnNames.Count ? null : columnNames[columnIndex];
        }

        public List<string> GetColumnNames()
        {
            return new List<string>(columnNames);
        }

        public bool TryGetValue<T>(int rowIndex, int columnIndex, out T value)
        {
            value = default;
            if (columnIndex == -1)
                return false;

            return Query.TryConvert(this[rowIndex, columnIndex], out value);
        }

        public bool TryConvert<T>(int rowIndex, int columnIndex, out T value)
        {
            return TryGetValue(rowIndex, columnIndex, out value);
        }

        /// <summary>
        /// Converts every cell of the column to the type of the sample value (a blank or unreadable cell becomes the sample's default).
        /// </summary>
        public bool ConvertValues<T>(int columnIndex, T sample)
        {
            if (columnIndex < 0 || columnIndex >= columnNames.Count)
                return false;

            foreach (object[] row in rows.Where(x => columnIndex < x.Length))
                row[columnIndex] = Query.TryConvert(row[columnIndex], out T value) ? value : default;

            return true;
        }
    }
}
