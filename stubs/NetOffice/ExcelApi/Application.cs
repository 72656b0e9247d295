// Stands in for NetOffice.ExcelApi.Application: the Excel session; here it only keeps the
// workbooks it opened so that Quit can close them.
using System;

namespace NetOffice.ExcelApi
{
    public class Application : IDisposable
    {
        public Workbooks Workbooks { get; } = new Workbooks();

        public void Quit()
        {
            Workbooks.Close();
        }

        public void Dispose()
        {
            Quit();
        }
    }
}
