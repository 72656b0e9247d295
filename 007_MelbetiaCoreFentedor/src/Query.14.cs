/*
 * Builds the Product Images path inside the media directory that Core.Query.MediaDirectory finds
 * for this assembly. It returns null when that directory is blank.
 */
using System.IO;
using System.Reflection;

namespace Melbetia.Core.Fentedor
{
    public static partial class Query
    {
        public static string ProductImagesDirectory()
        {
            string directory = Core.Query.MediaDirectory(Assembly.GetExecutingAssembly());
            if (string.IsNullOrWhiteSpace(directory))
            {
                return null;
            }

            return Path.Combine(directory, "Product Images");
        }
    }
}
