// Stands in for NetOffice.ExcelApi.Sheets: the worksheets of a workbook by 1-based position; like
// Excel's, the item is an object to be cast to Worksheet.
namespace NetOffice.ExcelApi
{
    public class Sheets
    {
        private readonly ClosedXML.Excel.XLWorkbook xLWorkbook;

        internal Sheets(ClosedXML.Excel.XLWorkbook xLWorkbook)
        {
            this.xLWorkbook = xLWorkbook;
        }

        public object this[object index]
        {
            get
            {
                return new Worksheet(xLWorkbook.Worksheet(System.Convert.ToInt32(index)));
            }
        }
    }
}
