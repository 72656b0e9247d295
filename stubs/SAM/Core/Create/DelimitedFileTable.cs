// Stand-in for SAM.Core.Create.DelimitedFileTable (SAM, which no registry serves).
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace SAM.Core
{
    public static partial class Create
    {
        /// <summary>
        /// Reads a delimited file: the line at headerIndex_RowIndex holds the column names, from
        /// column headerIndex_ColumnIndex on; the lines before it are skipped and those after it
        /// are the rows. Returns null when the file cannot be read.
        /// </summary>
        public static DelimitedFileTable DelimitedFileTable(DelimitedFileType delimitedFileType, string path, int headerIndex_ColumnIndex = 0, int headerIndex_RowIndex = 0, Encoding encoding = null)
        {
            if (string.IsNullOrWhiteSpace(path) || !File.Exists(path))
                return null;

            char separator = delimitedFileType == DelimitedFileType.Csv ? ',' : '\t';

            string[] lines = File.ReadAllLines(path, encoding ?? Encoding.UTF8);
            if (lines.Length <= headerIndex_RowIndex)
                return null;

            List<string[]> values = lines.Skip(headerIndex_RowIndex).Select(x => Split(x, separator).Skip(headerIndex_ColumnIndex).ToArray()).ToList();
            List<object[]> rows = values.Skip(1).Where(x => x.Any(y => !string.IsNullOrWhiteSpace(y))).Select(x => x.Select(y => string.IsNullOrEmpty(y) ? null : (object)y).ToArray()).ToList();

            return new DelimitedFileTable(values[0].Select(x => x.Trim()), rows);
        }

        /// <summary>
        /// Splits a line at the separator; a cell in double quotes may hold the separator, and two
        /// double quotes inside it stand for one.
        /// </summary>
        private static List<string> Split(string line, char separator)
        {
            List<string> result = new List<string>();
            StringBuilder stringBuilder = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < line.Length; i++)
            {
                char @char = line[i];
                if (@char == '"' && quoted && i + 1 < line.Length && line[i + 1] == '"')
                {
                    stringBuilder.Append('"');
                    i++;
                }
                else if (@char == '"')
                {
                    quoted = !quoted;
                }
                else if (@char == separator && !quoted)
                {
                    result.Add(stringBuilder.ToString());
                    stringBuilder.Clear();
                }
                else
                {
                    stringBuilder.Append(@char);
                }
            }

            result.Add(stringBuilder.ToString());
            return result;
        }
    }
}
