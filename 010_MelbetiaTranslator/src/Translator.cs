/*
 * Holds translations grouped by category, with one entry per id in each category, and answers
 * lookups for controls, messages, ribbon items, Excel keys, enums and free text. Each kind has a
 * _ByLanguage method for an explicit language and a shorter overload that first calls
 * UpdateLanguage, which fills the shared language field from the data when it is unset, and then
 * uses that language. The two-argument overloads substitute defaultText when nothing is found. All
 * lookups go through TryGetTranslations, which returns a filtered copy of one category's list.
 */
using SAM.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Melbetia.Translator
{
    public class Translator
    {
        /// <summary>
        /// Current language: empty until it is set through Language or picked by UpdateLanguage.
        /// </summary>
        private string language;
        /// <summary>
        /// Category to its entries. It stays null until the first Add, and every lookup treats null
        /// or empty as having no translations.
        /// </summary>
        private Dictionary<Category, List<Translation>> dictionary;

        internal Translator()
        {
        }

        /// <summary>
        /// Returns false for null or for an id already present in the same category (exact == on
        /// the trimmed ids), so the first entry with a given id is kept.
        /// </summary>
        internal bool Add(Translation translation)
        {
            if (translation == null)
                return false;

            Category category = translation.Category;

            if (dictionary == null)
                dictionary = new Dictionary<Category, List<Translation>>();

            if (!dictionary.TryGetValue(category, out List<Translation> translations))
            {
                translations = new List<Translation>();
                dictionary[category] = translations;
            }

            if (translations.Find(x => x.Id == translation.Id) != null)
                return false;

            translations.Add(translation);
            return true;
        }

        /// <summary>
        /// Returns true when at least one matching entry set a text.
        /// </summary>
        public bool TranslateControl_ByLanguage(string language, Control control)
        {
            if (dictionary == null || dictionary.Count == 0)
                return false;

            if (string.IsNullOrWhiteSpace(language) || control == null)
                return false;

            // Uses StartsWith instead of the default Equals, so entries whose ids are not exactly
            // the control's name can be selected too. SetText then applies each one to the control
            // or to a nested control named by a dotted id.
            if (!TryGetTranslations(Category.Control, control.Name, out List<Translation> translations, TextComparisonType.StartsWith))
                return false;

            if (translations == null || translations.Count == 0)
                return false;

            bool result = false;
            foreach (Translation translation in translations)
            {
                if (translation.SetText(control, language))
                    result = true;
            }

            return result;
        }

        public string TranslateMessage_ByLanguage(string language, int messageIndex)
        {
            if (dictionary == null || dictionary.Count == 0)
                return null;

            // Rejects -1; other indices are matched as decimal text, e.g. 42 looks up the Id "42".
            if (messageIndex == -1 || string.IsNullOrWhiteSpace(language))
                return null;

            if (!TryGetTranslations(Category.Message, messageIndex.ToString(), out List<Translation> translations))
                return null;

            if (translations == null || translations.Count == 0)
                return null;

            // The first entry in the filtered list that has text in this language wins; entries
            // without that language are skipped.
            foreach (Translation translation in translations)
            {
                if (translation.TryGetText(language, out string text))
                    return text;
            }

            return null;
        }


        public string TranslateRibbonItem_ByLanguage(string language, string ribbonItemName)
        {
            if (dictionary == null || dictionary.Count == 0)
                return null;

            if (string.IsNullOrWhiteSpace(ribbonItemName) || string.IsNullOrWhiteSpace(language))
                return null;

            if (!TryGetTranslations(Category.RibbonItem, ribbonItemName, out List<Translation> translations))
                return null;

            if (translations == null || translations.Count == 0)
                return null;

            foreach (Translation translation in translations)
            {
                if (translation.TryGetText(language, out string text))
                    return text;
            }

            return null;
        }

        public string TranslateExcel_ByLanguage(string language, string id)
        {
            if (dictionary == null || dictionary.Count == 0)
                return null;

            if (string.IsNullOrWhiteSpace(id) || string.IsNullOrWhiteSpace(language))
                return null;

            // Strips one pair of surrounding brackets: "[Total]" becomes "Total", while "[]" or "[
            // ]" gives null. TryGetTranslations trims what remains, so "[ Total ]" also finds
            // "Total".
            string excelKey = id.Trim();
            if (excelKey.StartsWith("[") && excelKey.EndsWith("]"))
            {
                excelKey = excelKey.Substring(1, excelKey.Length - 2);

                if (string.IsNullOrWhiteSpace(excelKey))
                    return null;
            }

            if (!TryGetTranslations(Category.Excel, excelKey, out List<Translation> translations))
                return null;

            if (translations == null || translations.Count == 0)
                return null;

            foreach (Translation translation in translations)
            {
                if (translation.TryGetText(language, out string text))
                    return text;
            }

            return null;
        }

        public string TranslateEnum_ByLanguage(string language, Enum @enum)
        {
            if (dictionary == null || dictionary.Count == 0)
                return null;

            if (@enum == null)
                return null;

            // Full type name is tried first, e.g. "Melbetia.Translator.Language.German", then the
            // short "Language.German".
            string id = string.Format("{0}.{1}", @enum.GetType().FullName, @enum.ToString());
            if (string.IsNullOrWhiteSpace(id) || string.IsNullOrWhiteSpace(language))
                return null;

            // TryGetTranslations returns true with an empty list when the category exists but no
            // id matches, so the Count test is what triggers the short-name retry.
            if (!TryGetTranslations(Category.Enum, id, out List<Translation> translations) || translations == null || translations.Count == 0)
            {
                id = string.Format("{0}.{1}", @enum.GetType().Name, @enum.ToString());
                if (!TryGetTranslations(Category.Enum, id, out translations) || translations == null || translations.Count == 0)
                    return null;
            }

            if (translations == null || translations.Count == 0)
                return null;

            foreach (Translation translation in translations)
            {
                if (translation.TryGetText(language, out string text))
                    return text;
            }

            return null;
        }

        /// <summary>
        /// Other entries hold free values, such as the resource names that Query.Image loads.
        /// </summary>
        public string TranslateOther_ByLanguage(string language, string id)
        {
            if (dictionary == null || dictionary.Count == 0)
                return null;

            if (string.IsNullOrWhiteSpace(id))
                return null;

            if (!TryGetTranslations(Category.Other, id, out List<Translation> translations) || translations == null || translations.Count == 0)
                return null;

            if (translations == null || translations.Count == 0)
                return null;

            foreach (Translation translation in translations)
            {
                if (translation.TryGetText(language, out string text))
                    return text;
            }

            return null;
        }

        public string TranslateText_ByLanguage(string language, string id)
        {
            if (dictionary == null || dictionary.Count == 0)
                return null;

            if (string.IsNullOrWhiteSpace(id))
                return null;

            if (!TryGetTranslations(Category.Text, id, out List<Translation> translations) || translations == null || translations.Count == 0)
                return null;

            if (translations == null || translations.Count == 0)
                return null;

            foreach (Translation translation in translations)
            {
                if (translation.TryGetText(language, out string text))
                    return text;
            }

            return null;
        }

        /// <summary>
        /// Fails when no language is set and none can be found, e.g. for a CSV with only Type and
        /// Id columns.
        /// </summary>
        public bool TranslateControl(Control control)
        {
            if (control == null)
                return false;

            UpdateLanguage();

            if (string.IsNullOrWhiteSpace(language))
                return false;

            return TranslateControl_ByLanguage(language, control);
        }

        /// <summary>
        /// An index of -1 means no message and is rejected before any language is chosen.
        /// </summary>
        public string TranslateMessage(int messageIndex)
        {
            if (messageIndex == -1)
                return null;

            UpdateLanguage();

            if (string.IsNullOrWhiteSpace(language))
                return null;

            return TranslateMessage_ByLanguage(language, messageIndex);
        }

        /// <summary>
        /// Falls back on a null or whitespace result, while the other default overloads fall back
        /// only on null.
        /// </summary>
        public string TranslateMessage(int messageIndex, string defaultText)
        {
            string result = TranslateMessage(messageIndex);
            if(string.IsNullOrWhiteSpace(result))
                result = defaultText;

            return result;
        }

        /// <summary>
        /// An empty name returns null here; a whitespace-only name gets past this check, but the
        /// _ByLanguage method rejects it.
        /// </summary>
        public string TranslateRibbonItem(string ribbonItemName)
        {
            if (string.IsNullOrEmpty(ribbonItemName))
                return null;

            UpdateLanguage();

            if (string.IsNullOrWhiteSpace(language))
                return null;

            return TranslateRibbonItem_ByLanguage(language, ribbonItemName);
        }

        public string TranslateRibbonItem(string ribbonItemName, string defaultText)
        {
            string result = TranslateRibbonItem(ribbonItemName);
            if (result == null)
                result = defaultText;

            return result;
        }

        /// <summary>
        /// Accepts keys with or without surrounding brackets, which TranslateExcel_ByLanguage
        /// strips.
        /// </summary>
        public string TranslateExcel(string id)
        {
            if (string.IsNullOrEmpty(id))
                return null;

            UpdateLanguage();

            if (string.IsNullOrWhiteSpace(language))
                return null;

            return TranslateExcel_ByLanguage(language, id);
        }

        public string TranslateExcel(string id, string defaultText)
        {
            string result = TranslateExcel(id);
            if (result == null)
                result = defaultText;

            return result;
        }

        /// <summary>
        /// Returns null rather than a Description when untranslated; Query.TranslateEnum adds that
        /// fallback.
        /// </summary>
        public string TranslateEnum(Enum @enum)
        {
            if (@enum == null)
                return null;

            UpdateLanguage();

            if (string.IsNullOrWhiteSpace(language))
                return null;

            return TranslateEnum_ByLanguage(language, @enum);
        }

        public string TranslateEnum(Enum @enum, string defaultText)
        {
            string result = TranslateEnum(@enum);
            if (result == null)
                result = defaultText;

            return result;
        }

        public string TranslateOther(string id)
        {
            if (string.IsNullOrWhiteSpace(id))
                return null;

            UpdateLanguage();

            if (string.IsNullOrWhiteSpace(language))
                return null;

            return TranslateOther_ByLanguage(language, id);
        }

        /// <summary>
        /// A blank id returns defaultText at once, without choosing a language.
        /// </summary>
        public string TranslateOther(string id, string defaultText)
        {
            if (string.IsNullOrWhiteSpace(id))
                return defaultText;

            string result = TranslateOther(id);
            if (result == null)
                result = defaultText;

            return result;
        }

        public string TranslateText(string id)
        {
            if (string.IsNullOrWhiteSpace(id))
                return null;

            UpdateLanguage();

            if (string.IsNullOrWhiteSpace(language))
                return null;

            return TranslateText_ByLanguage(language, id);
        }

        public string TranslateText(string id, string defaultText)
        {
            if (string.IsNullOrWhiteSpace(id))
                return defaultText;

            string result = TranslateText(id);
            if (result == null)
                result = defaultText;

            return result;
        }

        /// <summary>
        /// Setting this overrides UpdateLanguage's choice, and setting null or whitespace lets the
        /// next lookup pick from the data again. The value must equal a CSV header name exactly,
        /// because texts are found with a case-sensitive dictionary lookup.
        /// </summary>
        public string Language
        {
            get
            {
                return language;
            }

            set
            {
                language = value;
            }
        }

        /// <summary>
        /// Parses the language string through SAM.Core.Query.Enum. Gives null when no language is
        /// set or when the parse yields Undefined.
        /// </summary>
        public Language? GetLanguage()
        {
            if (string.IsNullOrWhiteSpace(language))
                return null;

            Language result = SAM.Core.Query.Enum<Language>(language);
            return result != Melbetia.Translator.Language.Undefined ? result : (Language?)null;
        }

        /// <summary>
        /// A null id makes TryGetTranslations return the whole category. Returns null when the
        /// category has no entries, and skips blank ids.
        /// </summary>
        public HashSet<string> GetIds(Category category)
        {
            if (!TryGetTranslations(category, null, out List<Translation> translations))
                return null;

            HashSet<string> result = new HashSet<string>();
            foreach (Translation translation in translations)
            {
                if (translation == null || string.IsNullOrWhiteSpace(translation.Id))
                    continue;

                result.Add(translation.Id);
            }

            return result;
        }

        /// <summary>
        /// Union of language names over every entry in the category; null when the category is
        /// missing or empty.
        /// </summary>
        public HashSet<string> GetLanguages(Category category)
        {
            if(!TryGetTranslations(category, null, out List<Translation> translations) || translations == null)
                return null;

            HashSet<string> result = new HashSet<string>();
            foreach (Translation translation in translations)
            {
                IEnumerable<string> languages = translation.Languages;
                if (languages == null)
                    continue;

                foreach (string language in languages)
                {
                    if (string.IsNullOrWhiteSpace(language))
                        continue;

                    result.Add(language);
                }
            }

            return result;
        }

        /// <summary>
        /// Copies the list so RemoveAll never alters the stored one. A blank id keeps every entry;
        /// otherwise an entry is kept when SAM.Core.Query.Compare accepts its id against the
        /// trimmed id under textComparisonType. True only means the category had entries, and the
        /// filtered list may still be empty.
        /// </summary>
        public bool TryGetTranslations(Category category, string id, out List<Translation> translations, TextComparisonType textComparisonType = TextComparisonType.Equals)
        {
            translations = null;

            if (dictionary == null || dictionary.Count == 0)
                return false;

            if (!dictionary.TryGetValue(category, out translations) || translations == null  || translations.Count == 0)
                return false;

            translations = new List<Translation>(translations);
            if (!string.IsNullOrWhiteSpace(id))
            {
                string id_Temp = id.Trim();
                translations.RemoveAll(x => !SAM.Core.Query.Compare(x.Id, id_Temp, textComparisonType, true));
            }

            return true;
        }

        /// <summary>
        /// Runs only when no language is set and translations exist. Takes the first non-blank
        /// language key met while enumerating categories and their entries, an order Dictionary
        /// does not formally define, so set Language explicitly when the choice matters. Once
        /// picked, the language is kept for later calls.
        /// </summary>
        private void UpdateLanguage()
        {
            if (dictionary == null || dictionary.Count == 0 || !string.IsNullOrWhiteSpace(language))
                return;

            foreach(KeyValuePair<Category, List<Translation>> keyValuePair in dictionary)
            {
                if (keyValuePair.Value == null || keyValuePair.Value.Count == 0)
                    continue;

                foreach(Translation translation in keyValuePair.Value)
                {
                    IEnumerable<string> languages = translation.Languages;
                    if (languages == null || languages.Count() == 0)
                        continue;

                    foreach (string language in languages)
                    {
                        if (string.IsNullOrWhiteSpace(language))
                            continue;

                        this.language = language;
                        return;
                    }
                }
            }
        }
    }
}
