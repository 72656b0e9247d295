/*
 * Keeps a list of smoke extraction and ventilation accessory names, each tagged with category,
 * product, duct type, type, orientation and an optional language, and looks names up by those
 * tags. Add trims and records entries; GetNames narrows the list step by step, treating Undefined
 * category, product and duct type as wildcards, matching type exactly, preferring the requested
 * language with fallback to untagged entries, and treating orientation as a soft preference unless
 * exactMatch is set. The list is created on the first Add, so GetNames returns null until then.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melbetia.Core.Obnero
{
    public class ObneroAccessoryManager
    {
        /// <summary>
        /// Immutable record of one accessory; a blank language is stored as null, so language
        /// comparisons only need to test for null.
        /// </summary>
        private class Accessory
        {
            public string Name { get; }
            public ObneroSmokeExtractionAndVentilationCategory ObneroSmokeExtractionAndVentilationCategory { get; }
            public ObneroSmokeExtractionAndVentilationProduct ObneroSmokeExtractionAndVentilationProduct { get; }
            public ObneroDuctType ObneroDuctType { get; }
            public ObneroSmokeExtractionAndVentilationType ObneroSmokeExtractionAndVentilationType { get; }
            public ObneroOrientation ObneroOrientation { get; }
            public string Language {  get; }

            public Accessory(string name, ObneroSmokeExtractionAndVentilationCategory obneroSmokeExtractionAndVentilationCategory, ObneroSmokeExtractionAndVentilationProduct obneroSmokeExtractionAndVentilationProduct, ObneroDuctType obneroDuctType, ObneroSmokeExtractionAndVentilationType obneroSmokeExtractionAndVentilationType, ObneroOrientation obneroOrientation, string language)
            {
                Name = name;
                ObneroSmokeExtractionAndVentilationCategory = obneroSmokeExtractionAndVentilationCategory;
                ObneroSmokeExtractionAndVentilationProduct = obneroSmokeExtractionAndVentilationProduct;
                ObneroDuctType = obneroDuctType;
                ObneroSmokeExtractionAndVentilationType = obneroSmokeExtractionAndVentilationType;
                ObneroOrientation = obneroOrientation;
                Language = string.IsNullOrWhiteSpace(language) ? null : language;
            }
        }

        /// <summary>
        /// Null until the first successful Add; nothing in this class removes entries, and
        /// duplicates are kept.
        /// </summary>
        private List<Accessory> accessories;

        public ObneroAccessoryManager() { }

        /// <summary>
        /// Blank or null names are ignored silently; name and language are trimmed before storing,
        /// e.g. " Grille " with language " en " is stored as Grille and en.
        /// </summary>
        internal void Add(string name, ObneroSmokeExtractionAndVentilationCategory obneroSmokeExtractionAndVentilationCategory, ObneroSmokeExtractionAndVentilationProduct obneroSmokeExtractionAndVentilationProduct, ObneroDuctType obneroDuctType, ObneroSmokeExtractionAndVentilationType obneroSmokeExtractionAndVentilationType, ObneroOrientation obneroOrientation, string language)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                return;
            }

            string name_Temp = name.Trim();

            string language_Temp = string.IsNullOrWhiteSpace(language) ? null : language.Trim();

            Accessory accessory = new Accessory(name_Temp, obneroSmokeExtractionAndVentilationCategory, obneroSmokeExtractionAndVentilationProduct, obneroDuctType, obneroSmokeExtractionAndVentilationType, obneroOrientation, language_Temp);

            if (accessories == null)
            {
                accessories = new List<Accessory>();
            }

            accessories.Add(accessory);
        }

        public List<string> GetNames(ObneroSmokeExtractionAndVentilationCategory obneroSmokeExtractionAndVentilationCategory, ObneroSmokeExtractionAndVentilationProduct obneroSmokeExtractionAndVentilationProduct, ObneroDuctType obneroDuctType, ObneroSmokeExtractionAndVentilationType obneroSmokeExtractionAndVentilationType, ObneroOrientation obneroOrientation, string language = null, bool exactMatch = false)
        {
            if (accessories == null)
            {
                return null;
            }

            string language_Temp = string.IsNullOrWhiteSpace(language) ? null : language.Trim();
            // A requested language that no stored accessory carries is dropped to null, so the
            // lookup falls back to untagged entries instead of returning nothing.
            if (language_Temp != null && accessories.Find(x => x.Language == language_Temp) == null)
            {
                language_Temp = null;
            }
            List<Accessory> accessories_Temp = new List<Accessory>(accessories);
            if (obneroSmokeExtractionAndVentilationCategory != ObneroSmokeExtractionAndVentilationCategory.Undefined)
            {
                accessories_Temp = accessories_Temp.FindAll(x => x.ObneroSmokeExtractionAndVentilationCategory == obneroSmokeExtractionAndVentilationCategory);
            }

            if (obneroSmokeExtractionAndVentilationProduct != ObneroSmokeExtractionAndVentilationProduct.Undefined)
            {
                accessories_Temp = accessories_Temp.FindAll(x => x.ObneroSmokeExtractionAndVentilationProduct == obneroSmokeExtractionAndVentilationProduct);
            }

            if (obneroDuctType != ObneroDuctType.Undefined)
            {
                accessories_Temp = accessories_Temp.FindAll(x => x.ObneroDuctType == obneroDuctType);
            }

            // Type is filtered even when it is Undefined, so Undefined only matches accessories
            // stored with Undefined type.
            accessories_Temp = accessories_Temp.FindAll(x => x.ObneroSmokeExtractionAndVentilationType == obneroSmokeExtractionAndVentilationType);

            List<Accessory> accessories_Temp_Temp = new List<Accessory>(accessories_Temp);
            // Keeps entries in the chosen language; if none remain, uses entries without a
            // language, e.g. asking for en when only untagged entries match returns those untagged
            // names.
            accessories_Temp_Temp = accessories_Temp_Temp.FindAll(x => x.Language == language_Temp);
            if (accessories_Temp_Temp == null || accessories_Temp_Temp.Count == 0)
            {
                accessories_Temp_Temp = accessories_Temp.FindAll(x => string.IsNullOrWhiteSpace(x.Language));
            }
            accessories_Temp = accessories_Temp_Temp;

            if (obneroOrientation != ObneroOrientation.Undefined)
            {
                // Without exactMatch, orientation narrows the list only if at least one remaining
                // entry has it; e.g. asking for an orientation no entry has returns all remaining
                // names, while with exactMatch it returns an empty list.
                if (exactMatch || accessories_Temp.Find(x => x.ObneroOrientation == obneroOrientation) != null)
                {
                    accessories_Temp = accessories_Temp.FindAll(x => x.ObneroOrientation == obneroOrientation);
                }
            }


            if (accessories_Temp == null)
            {
                return null;
            }

            // The HashSet drops blank and repeated names, so an accessory added twice under one
            // name is listed once.
            HashSet<string> names = new HashSet<string>();
            for (int i = 0; i < accessories_Temp.Count; i++)
            {
                string name = accessories_Temp[i]?.Name;
                if (string.IsNullOrWhiteSpace(name))
                {
                    continue;
                }

                names.Add(name);
            }

            return names.ToList();
        }
        
    }
}
