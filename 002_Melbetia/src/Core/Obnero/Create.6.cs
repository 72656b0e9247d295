/*
 * Builds a duct registry from the tab-separated file at Query.DuctsPath. Each line gives an
 * alignment, a name, a family name, a file name and an optional language, which are passed to one
 * ObneroDuctManager. A missing or empty file gives null.
 */
using Melbetia.Core.Obnero;
using SAM.Core;
using SAM.Geometry;
using System;
using System.IO;

namespace Melbetia.Core.Obnero
{
    public static partial class Create
    {
        public static ObneroDuctManager ObneroDuctManager()
        {
            string path = Query.DuctsPath();
            if (string.IsNullOrWhiteSpace(path) || !File.Exists(path))
            {
                return null;
            }

            string[] lines = File.ReadAllLines(path);
            if(lines == null || lines.Length == 0)
            {
                return null;
            }

            ObneroDuctManager obneroDuctManager = new ObneroDuctManager();
            foreach(string line in lines)
            {
                string[] values = line?.Split('\t');
                // Lines with fewer than four columns are skipped; the fifth column, the language, is
                // optional and stored as null when blank.
                if(values == null || values.Length < 4)
                {
                    continue;
                }

                // Only the alignment is parsed into an enum. The other columns are trimmed text,
                // and empty values are not rejected.
                Alignment alignment = SAM.Core.Query.Enum<Alignment>(values[0].Trim());
                string name = values[1].Trim();
                string familyName = values[2].Trim();
                string fileName = values[3].Trim();

                string language = values.Length > 4 ? values[4].Trim() : null;
                language = string.IsNullOrWhiteSpace(language) ? null : language;

                obneroDuctManager.Add(alignment, name, familyName, fileName, language);

            }

            return obneroDuctManager;
        }
    }
}
