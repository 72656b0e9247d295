/*
 * Returns the Specyfikacja Techniczna directory that Core.Query.Directory finds for this assembly.
 */
using System.IO;
using System.Reflection;

namespace Melbetia.Core.Fentedor
{
    public static partial class Query
    {
        public static string SpecyficationDirectory()
        {
            return Core.Query.Directory(Assembly.GetExecutingAssembly(), "Specyfikacja Techniczna", false);
        }
    }
}
