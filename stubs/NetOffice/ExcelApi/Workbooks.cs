// Stands in for NetOffice.ExcelApi.Workbooks: the open workbooks, each read from its xlsx file by
// ClosedXML.
using System.Collections.Generic;

namespace NetOffice.ExcelApi
{
    public class Workbooks
    {
        private readonly List<Workbook> workbooks = new List<Workbook>();

        public Workbook Open(string filename)
        {
            Workbook workbook = new Workbook(new ClosedXML.Excel.XLWorkbook(filename));
            workbooks.Add(workbook);
            return workbook;
        }

        internal void Close()
        {
            workbooks.ForEach(x => x.Close());
            workbooks.Clear();
        }
    }
}
