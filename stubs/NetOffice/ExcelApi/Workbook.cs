// Stands in for NetOffice.ExcelApi.Workbook: an open xlsx file (ClosedXML), saved back to the
// file it was opened from.
namespace NetOffice.ExcelApi
{
    public class Workbook
    {
        private ClosedXML.Excel.XLWorkbook xLWorkbook;

        internal Workbook(ClosedXML.Excel.XLWorkbook xLWorkbook)
        {
            this.xLWorkbook = xLWorkbook;
            Worksheets = new Sheets(xLWorkbook);
        }

        public Sheets Worksheets { get; }

        public void Save()
        {
            xLWorkbook.Save();
        }

        public void Close()
        {
            xLWorkbook?.Dispose();
            xLWorkbook = null;
        }
    }
}
