/*
 * Holds one CSV row: a category, a trimmed id and a map from language name to text. Translator
 * stores these entries and reads their texts through TryGetText. For Control entries TrySetText
 * writes the text onto a WinForms control, either the one passed in or a descendant found through
 * Query.TryGetControl.
 */
using SAM.Core;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Melbetia.Translator
{
    public class Translation
    {
        private Category category;
        private string id;

        /// <summary>
        /// Created lazily by Add, so it stays null for a row with no non-blank text, and Languages
        /// is then null too.
        /// </summary>
        public Dictionary<string, string> translations;

        internal Translation(Category category, string id)
        {
            this.category = category;
            this.id = id?.Trim();
        }

        /// <summary>
        /// Blank text is not stored and gives false; a repeated language overwrites the earlier
        /// text.
        /// </summary>
        internal bool Add(string language, string text)
        {
            if (string.IsNullOrWhiteSpace(text))
                return false;

            if (translations == null)
                translations = new Dictionary<string, string>();

            translations[language] = text;
            return true;
        }

        public bool TryGetText(string language, out string text)
        {
            text = null;

            if (translations == null)
                return false;

            return translations.TryGetValue(language, out text);
        }

        public Category Category
        {
            get
            {
                return category;
            }
        }

        public string Id
        {
            get
            {
                return id;
            }
        }

        public IEnumerable<string> Languages
        {
            get
            {
                return translations?.Keys;
            }
        }

        /// <summary>
        /// Acts only on Control entries. If id equals the control's Name exactly, that control gets
        /// the text and result stays null; otherwise id is resolved as a dotted path under control
        /// and result is the control that was changed. Returns false when the language has no text
        /// or no control is found.
        /// </summary>
        public bool TrySetText(Control control, string language, out string text, out Control result)
        {
            text = null;
            result = null;

            if (category == Category.Control && control != null && !string.IsNullOrWhiteSpace(language))
            {
                if (!TryGetText(language, out text))
                    return false;

                if (!string.IsNullOrWhiteSpace(id) && id.Equals(control.Name))
                {
                    control.Text = text;
                    return true;
                }

                else
                {
                    if (!Query.TryGetControl(control, id, out result))
                        return false;
                    result.Text = text;
                }
                return true;
            }
            return false;
        }

        public bool SetText(Control control, string language)
        {
            return TrySetText(control, language, out _, out _);
        }
    }
}
