// Stands in for NetOffice.ExcelApi.Worksheet: a ClosedXML worksheet, its used range and its cells.
namespace NetOffice.ExcelApi
{
    public class Worksheet
    {
        private readonly ClosedXML.Excel.IXLWorksheet xLWorksheet;

        internal Worksheet(ClosedXML.Excel.IXLWorksheet xLWorksheet)
        {
            this.xLWorksheet = xLWorksheet;
        }

        /// <summary>
        /// From the first to the last cell holding a value; A1 on an empty sheet, as in Excel.
        /// </summary>
        public Range UsedRange
        {
            get
            {
                return new Range(xLWorksheet.RangeUsed() ?? xLWorksheet.Range(1, 1, 1, 1));
            }
        }

        public Range Cells
        {
            get
            {
                return new Range(xLWorksheet.Range(1, 1, ClosedXML.Excel.XLHelper.MaxRowNumber, ClosedXML.Excel.XLHelper.MaxColumnNumber));
            }
        }
    }
}
