/*
 * Builds a translator from the translator file path and an Obnero system manager, and keeps both
 * for the commands to read.
 */
using Melbetia.Core.Obnero;

namespace Melbetia.Revit.Obnero
{
    /// <summary>
    /// Holds the translator and the system manager for a single language.
    /// </summary>
    public class ObneroRevitManager
    {
        public Translator.Translator Translator { get; }

        public ObneroSystemManager ObneroSystemManager { get; }

        public ObneroRevitManager(string language)
        {
            Translator = Melbetia.Translator.Create.Translator(Melbetia.Core.Obnero.Query.TranslatorPath());
            // A null translator is kept as it is, and the language is then left unset.
            if (Translator != null)
            {
                Translator.Language = language;
            }

            ObneroSystemManager = Melbetia.Core.Obnero.Create.ObneroSystemManager();
        }
    }
}
