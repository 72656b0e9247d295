using NetOffice.ExcelApi;
using System;
using System.Collections.Generic;
using System.IO;

namespace Melbetia.Revit.Obnero
{
    public static partial class Modify
    {
        /// <summary>
        /// Copies the materials usage template to path and writes one row per (category, name,
        /// quantity, unit) below its header. The header cells hold Excel translation keys such as
        /// "[Name]"; they are translated first and the columns are then found by their translated
        /// headers. A column missing from the template is left out.
        /// </summary>
        public static bool WriteMaterialsUsage(string templatePath, string path, IEnumerable<Tuple<string, string, double, string>> rows, Translator.Translator translator)
        {
            if (string.IsNullOrWhiteSpace(templatePath) || !File.Exists(templatePath) || string.IsNullOrWhiteSpace(path) || rows == null)
            {
                return false;
            }

            File.Copy(templatePath, path, true);

            string Translate(string key)
            {
                return translator == null ? key : translator.TranslateExcel(key, key);
            }

            using (Application application = new Application())
            {
                Workbook workbook = application.Workbooks.Open(path);
                Worksheet worksheet = (Worksheet)workbook.Worksheets[1];

                object[,] values = worksheet.UsedRange.Value as object[,];
                for (int i = values.GetLowerBound(1); i <= values.GetUpperBound(1); i++)
                {
                    if (values[values.GetLowerBound(0), i] is string header)
                    {
                        worksheet.Cells[1, i].Value = Translate(header);
                    }
                }

                Range range = worksheet.UsedRange;
                int[] columnIndexes = Array.ConvertAll(new string[] { "[Category]", "[Name]", "[Quantity]", "[Unit]" }, x => range.ColumnIndex(Translate(x)));

                int rowIndex = 2;
                foreach (Tuple<string, string, double, string> row in rows)
                {
                    object[] cellValues = new object[] { row.Item1, row.Item2, row.Item3, row.Item4 };
                    for (int i = 0; i < columnIndexes.Length; i++)
                    {
                        if (columnIndexes[i] != -1)
                        {
                            worksheet.Cells[rowIndex, columnIndexes[i]].Value = cellValues[i];
                        }
                    }

                    rowIndex++;
                }

                workbook.Save();
                workbook.Close();
                application.Quit();
            }

            return true;
        }
    }
}
