using Melbetia.Translator;
using System.Text;

namespace Melbetia.Core.Fentedor
{
    public static partial class Query
    {
        /// <summary>
        /// UTF-8 was meant to replace the given encoding for anti-burglary walls in Spanish, which
        /// Language lacks; Undefined stands there and GetLanguage never returns it, so the given
        /// encoding is always kept.
        /// </summary>
        public static Encoding Encoding(Translator.Translator translator, FentedorSystemType fentedorSystemType, Encoding defaultEncoding)
        {
            if (fentedorSystemType == FentedorSystemType.AntiburglaryWall && translator != null)
            {
                if (translator.GetLanguage() == Translator.Language.Undefined)
                {
                    return System.Text.Encoding.UTF8;
                }
            }

            return defaultEncoding;
        }
    }
}
