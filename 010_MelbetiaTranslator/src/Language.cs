/*
 * Languages that Translator.GetLanguage can recognise; any other language stays a plain string in
 * Translator.Language.
 */
using System.ComponentModel;

namespace Melbetia.Translator
{
    public enum Language
    {
        [Description("Undefined")] Undefined,
        [Description("German")] German,
        [Description("Polish")] Polish,
        [Description("English")] English
    }
}
