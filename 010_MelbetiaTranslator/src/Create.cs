/*
 * Builds a Translator from a CSV file whose header must contain Type and Id columns, reading every
 * other named column as a language. Each row becomes a Translation whose category comes from
 * Query.Category, with one text per language from the row's non-blank cells. Returns null when the
 * path is blank or missing, the table can't be read, or either key column is absent.
 */
using SAM.Core;
using System.Collections.Generic;

namespace Melbetia.Translator
{
    public static class Create
    {
        public static Translator Translator(string path)
        {
            if (string.IsNullOrWhiteSpace(path) || !System.IO.File.Exists(path))
                return null;

            System.Text.Encoding encoding = System.Text.Encoding.UTF8;
            if (encoding == null)
                encoding = System.Text.Encoding.Default;

            DelimitedFileTable delimitedFileTable = SAM.Core.Create.DelimitedFileTable(DelimitedFileType.Csv, path, 0, 0, encoding);
            if (delimitedFileTable == null)
                return null;

            int index_Type = delimitedFileTable.GetColumnIndex("Type");
            if (index_Type == -1)
                return null;

            int index_Id = delimitedFileTable.GetColumnIndex("Id");
            if (index_Id == -1)
                return null;

            // Maps column index to language name, e.g. header Type,Id,English,Polish gives {2:
            // English, 3: Polish}.
            Dictionary<int, string> languages = new Dictionary<int, string>();
            for (int i = 0; i < delimitedFileTable.ColumnCount; i++)
            {
                if (i == index_Type || i == index_Id)
                    continue;

                string lang = delimitedFileTable.GetColumnName(i);
                if (string.IsNullOrWhiteSpace(lang))
                    continue;

                languages[i] = lang;
            }

            Translator result = new Translator();
            for (int i = 0; i < delimitedFileTable.RowCount; i++)
            {
                // A row whose Type or Id cell can't be converted is skipped whole.
                if (!delimitedFileTable.TryConvert(i, index_Type, out string type))
                    continue;

                Category category = Query.Category(type);

                if (!delimitedFileTable.TryConvert(i, index_Id, out string id))
                    continue;

                Translation translation = new Translation(category, id);
                foreach (KeyValuePair<int, string> keyValuePair in languages)
                {
                    delimitedFileTable.TryConvert(i, keyValuePair.Key, out string text);
                    // Cells hold line breaks as the literal characters backslash-r backslash-n,
                    // which become real newlines here.
                    text = text?.Replace("\\r\\n", System.Environment.NewLine);
                    translation.Add(keyValuePair.Value, text);
                }

                // Add rejects a second entry with the same category and Id, so the first such row
                // is kept; Ribbon and RibbonItem rows share one category.
                result.Add(translation);
            }

            return result;
        }
    }
}
