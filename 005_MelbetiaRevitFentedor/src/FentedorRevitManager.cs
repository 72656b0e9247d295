/*
 * Bundles the session services: a translator loaded from the core Fentedor path and set to the
 * given language, a system manager built from that translator, and a parameter manager.
 */
using Melbetia.Core.Fentedor;
using Melbetia.Translator;

namespace Melbetia.Revit.Fentedor
{
    public class FentedorRevitManager
    {
        public Translator.Translator Translator { get;}
        public FentedorSystemManager FentedorSystemManager { get;  }

        public MelbetiaParameterManager MelbetiaParameterManager { get; }

        public FentedorRevitManager(string language)
        {
            Translator = Melbetia.Translator.Create.Translator(Melbetia.Core.Fentedor.Query.TranslatorPath());
            Translator.Language = language;
            FentedorSystemManager = Melbetia.Core.Fentedor.Create.FentedorSystemManager(Translator);
            MelbetiaParameterManager = Query.MelbetiaParameterManager();
        }
    }


}
