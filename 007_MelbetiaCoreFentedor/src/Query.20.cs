/*
 * Joins Translations onto the directory that Core.Query.ResourcesDirectory returns for this
 * assembly.
 */
using System.IO;
using System.Reflection;

namespace Melbetia.Core.Fentedor
{
    public static partial class Query
    {
        public static string TranslatorPath()
        {
            return Path.Combine(Core.Query.ResourcesDirectory(Assembly.GetExecutingAssembly()), "Translations");
        }
    }
}
