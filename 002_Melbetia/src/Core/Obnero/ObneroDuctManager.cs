/*
 * Maps between duct names, family names and file names, per alignment and optional language. Add
 * keeps one record per alignment, name, family name and file name, and the lookups search that
 * list in insertion order. Each lookup first asks for an exact language match, where a blank
 * language means records stored without one, and then falls back to any language. String
 * comparisons are exact and case-sensitive.
 */
using SAM.Geometry;
using SAM.Math;
using System;
using System.Collections.Generic;

namespace Melbetia.Core.Obnero
{
    public class ObneroDuctManager
    {
        /// <summary>
        /// An immutable record, so Add changes an entry by replacing the whole record.
        /// </summary>
        private class Duct
        {
            public SAM.Geometry.Alignment Alignment { get; }
            public string Name { get; }
            public string FamilyName { get; }
            public string FileName { get; }
            public string Language { get; }

            public Duct(SAM.Geometry.Alignment alignment, string name, string familyName, string fileName, string language)
            {
                Alignment = alignment;
                Name = name;
                FamilyName = familyName;
                FileName = fileName;
                Language = language;
            }
        }

        private List<Duct> ducts;

        public ObneroDuctManager()
        {

        }

        internal void Add(Alignment alignment, string name, string familyName, string fileName, string language)
        {
            
            // A record needs a name, a family name, a file name and a defined alignment; otherwise
            // the call is silently ignored.
            if(string.IsNullOrWhiteSpace(name) || string.IsNullOrWhiteSpace(familyName) || alignment == Alignment.Undefined || string.IsNullOrWhiteSpace(fileName))
            {
                return;
            }
            
            // Trims the language and turns a blank one into null, the same normalisation every
            // lookup applies, so " en " and "en" match.
            string language_Temp = string.IsNullOrWhiteSpace(language) ? null : language.Trim();

            if(ducts == null)
            {
                ducts = new List<Duct>();

                ducts.Add(new Duct(alignment, name, familyName, fileName, language_Temp));
            }
            else
            {
                // Language is not part of the key, so adding the same alignment, name, family and
                // file with another language replaces the existing record's language in place
                // instead of adding a second record.
                int index = ducts.FindIndex(x => x.Alignment == alignment && x.Name == name && x.FamilyName == familyName && x.FileName == fileName);
                if(index == -1)
                {
                    ducts.Add(new Duct(alignment, name, familyName, fileName, language_Temp));
                }
                else
                {
                    ducts[index] = new Duct(alignment, name, familyName, fileName, language_Temp);
                }
            }
        }

        public string GetFamilyName(Alignment alignment, string name, string language = null)
        {
            if(alignment == Alignment.Undefined || string.IsNullOrWhiteSpace(name))
            {
                return null;
            }

            string language_Temp = string.IsNullOrWhiteSpace(language) ? null : language.Trim();

            // E.g. with records (A, "D1", "F1", "en") and then (A, "D1", "F2", no language):
            // language "en" gives F1, no language gives F2, and "de" finds no exact match and
            // falls back to the first record, F1.
            Duct duct = ducts?.Find(x => x.Name == name && x.Alignment == alignment && x.Language == language_Temp);
            if(duct == null)
            {
                duct = ducts?.Find(x => x.Name == name && x.Alignment == alignment);
            }

            return duct?.FamilyName;
        }

        public string GetName(Alignment alignment, string familyName, string language = null)
        {
            if (alignment == Alignment.Undefined || string.IsNullOrWhiteSpace(familyName))
            {
                return null;
            }

            string language_Temp = string.IsNullOrWhiteSpace(language) ? null : language.Trim();

            Duct duct = ducts?.Find(x => x.FamilyName == familyName && x.Alignment == alignment && x.Language == language_Temp);
            if (duct == null)
            {
                duct = ducts?.Find(x => x.FamilyName == familyName && x.Alignment == alignment);
            }

            return duct?.Name;
        }

        public string GetFileName(string nameOrFamilyName, string language = null)
        {
            if(string.IsNullOrWhiteSpace(nameOrFamilyName))
            {
                return null;
            }

            string language_Temp = string.IsNullOrWhiteSpace(language) ? null : language.Trim();

            // Matches either the name or the family name and ignores alignment, so the first
            // record in insertion order that has this text in either field wins.
            Duct duct = ducts?.Find(x => (x.FamilyName == nameOrFamilyName || x.Name == nameOrFamilyName) && x.Language == language_Temp);
            if(duct == null)
            {
                duct = ducts?.Find(x => x.FamilyName == nameOrFamilyName || x.Name == nameOrFamilyName);
            }

            return duct?.FileName;
        }

        /// <summary>
        /// Looks up by name and language only, with the same exact-then-any fallback; alignment
        /// plays no part.
        /// </summary>
        private Duct GetDuct(string name, string language = null)
        {
            if (string.IsNullOrWhiteSpace(name) || ducts == null || ducts.Count == 0)
            {
                return null;
            }

            string language_Temp = string.IsNullOrWhiteSpace(language) ? null : language.Trim();

            Duct duct = ducts.Find(x => x.Name == name && x.Language == language_Temp);
            if (duct == null)
            {
                duct = ducts.Find(x => x.Name == name);
            }

            return duct;
        }

        public bool IsValid(string name, string language = null)
        {
            // True when some record carries this name under any alignment; the language only
            // changes which record is found, not whether one is found.
            Duct duct = GetDuct(name, language);
            return duct != null;
        }
    }
}
