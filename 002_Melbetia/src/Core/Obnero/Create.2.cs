/*
 * Builds an accessory registry from a tab-separated text file whose path comes from
 * Query.AccessoriesPath. Each line is split into category, product, duct type, an optional
 * "type:orientation" pair, a name and an optional language; the first three columns and the pair
 * are parsed into enums, and every usable line is added to one ObneroAccessoryManager. A missing
 * path, a missing file or an empty file gives null rather than an empty manager.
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
        public static ObneroAccessoryManager ObneroAccessoryManager()
        {
            string path = Query.AccessoriesPath();
            if (string.IsNullOrWhiteSpace(path) || !File.Exists(path))
            {
                return null;
            }
            
            string[] lines = File.ReadAllLines(path);
            if (lines == null || lines.Length == 0)
            {
                return null;
            }

            ObneroAccessoryManager obneroAccessoryManager = new ObneroAccessoryManager();
            foreach (string line in lines)
            {
                // File.ReadAllLines never yields null entries, so every line is split. A blank
                // line gives a single value and is dropped by the column check below.
                string[] values = line?.Split('\t');
                // Lines with fewer than five columns are skipped without error; the sixth column,
                // the language, is optional.
                if (values == null || values.Length < 5)
                {
                    continue;
                }

                // Each of the first three columns is trimmed and parsed with SAM.Core.Query.Enum.
                // The line is added whatever that parse returns, so unrecognised text does not
                // drop the line.
                ObneroSmokeExtractionAndVentilationCategory obneroSmokeExtractionAndVentilationCategory = SAM.Core.Query.Enum<ObneroSmokeExtractionAndVentilationCategory>(values[0].Trim());
                ObneroSmokeExtractionAndVentilationProduct obneroSmokeExtractionAndVentilationProduct = SAM.Core.Query.Enum<ObneroSmokeExtractionAndVentilationProduct>(values[1].Trim());
                ObneroDuctType obneroDuctType = SAM.Core.Query.Enum<ObneroDuctType>(values[2].Trim());

                ObneroSmokeExtractionAndVentilationType obneroSmokeExtractionAndVentilationType = ObneroSmokeExtractionAndVentilationType.Undefined;
                ObneroOrientation obneroOrientation = ObneroOrientation.Undefined;
                // A blank fourth column leaves both type and orientation Undefined. Otherwise the
                // text before the first colon is the ventilation type and the text after it is the
                // orientation. For example, "A:B" parses "A" and "B", "A" alone keeps orientation
                // Undefined, and any third part such as "C" in "A:B:C" is ignored.
                string @string = values[3].Trim();
                if (!string.IsNullOrWhiteSpace(@string))
                {
                    string[] values_VentilationType = @string.Split(':');

                    if (values_VentilationType.Length != 0)
                    {
                        obneroSmokeExtractionAndVentilationType = SAM.Core.Query.Enum<ObneroSmokeExtractionAndVentilationType>(values_VentilationType[0].Trim());
                        if (values_VentilationType.Length > 1)
                        {
                            obneroOrientation = SAM.Core.Query.Enum<ObneroOrientation>(values_VentilationType[1].Trim());
                        }
                    }
                }

                // The name is only trimmed here, and an empty name is not rejected.
                string name = values[4].Trim();

                string language = values.Length > 5 ? values[5].Trim() : null;
                // A blank language is stored as null rather than as an empty string.
                language = string.IsNullOrWhiteSpace(language) ? null : language;

                obneroAccessoryManager.Add(name, obneroSmokeExtractionAndVentilationCategory, obneroSmokeExtractionAndVentilationProduct, obneroDuctType, obneroSmokeExtractionAndVentilationType, obneroOrientation, language);
            }

            return obneroAccessoryManager;
        }
    }
}
