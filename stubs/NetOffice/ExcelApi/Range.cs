// Stands in for NetOffice.ExcelApi.Range: a block of ClosedXML cells. Value is the value of a
// single cell, or for a larger block an object[,] with 1-based bounds relative to the block.
using ClosedXML.Excel;

namespace NetOffice.ExcelApi
{
    public class Range
    {
        private readonly IXLRange xLRange;

        internal Range(IXLRange xLRange)
        {
            this.xLRange = xLRange;
        }

        public Range this[object rowIndex, object columnIndex]
        {
            get
            {
                return new Range(xLRange.Cell(System.Convert.ToInt32(rowIndex), System.Convert.ToInt32(columnIndex)).AsRange());
            }
        }

        public object Value
        {
            get
            {
                int rowCount = xLRange.RowCount();
                int columnCount = xLRange.ColumnCount();
                if (rowCount == 1 && columnCount == 1)
                {
                    return Object(xLRange.FirstCell().Value);
                }

                object[,] result = (object[,])System.Array.CreateInstance(typeof(object), new int[] { rowCount, columnCount }, new int[] { 1, 1 });
                for (int i = 1; i <= rowCount; i++)
                {
                    for (int j = 1; j <= columnCount; j++)
                    {
                        result[i, j] = Object(xLRange.Cell(i, j).Value);
                    }
                }

                return result;
            }

            set
            {
                // Every cell gets the whole value, whereas Excel spreads an object[,] over the
                // block cell by cell.
                foreach (IXLCell xLCell in xLRange.Cells())
                {
                    xLCell.Value = XLCellValue.FromObject(value);
                }
            }
        }

        private static object Object(XLCellValue xLCellValue)
        {
            switch (xLCellValue.Type)
            {
                case XLDataType.Blank:
                    return null;
                case XLDataType.Boolean:
                    return xLCellValue.GetBoolean();
                case XLDataType.Number:
                    return xLCellValue.GetNumber();
                case XLDataType.DateTime:
                    return xLCellValue.GetDateTime();
                case XLDataType.TimeSpan:
                    return xLCellValue.GetTimeSpan();
                // Error cells come out as text here, whereas Excel's Value gives an Int32 error
                // code.
                default:
                    return xLCellValue.ToString();
            }
        }
    }
}
