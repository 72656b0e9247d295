using Melbetia.Translator;
using System.Text;

namespace Melbetia.Core.Fentedor
{
    public static partial class Query
    {
        /// <summary>
        /// UTF-8 replaces the given encoding only for anti-burglary walls when the translator
        /// language is Spanish. A null translator always keeps the given encoding.
        /// </summary>
        public static Encoding Encoding(Translator.Translator translator, FentedorSystemType fentedorSystemType, Encoding defaultEncoding)
        {
            if (fentedorSystemType == FentedorSystemType.AntiburglaryWall && translator != null)
            {
                if (translator.GetLanguage() == Translator.Language.Español)
                {
                    return System.Text.Encoding.UTF8;
                }
            }

            return defaultEncoding;
        }
    }
}
