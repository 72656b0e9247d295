/*
 * Builds the path of the MaterialsUsage entry inside this assembly's resources directory. It
 * returns null if that directory is blank and does not check that the path exists.
 */
using System.IO;
using System.Reflection;

namespace Melbetia.Core.Fentedor
{
    public static partial class Query
    {
        public static string MaterialsUsagePath()
        {
            string directory = Core.Query.ResourcesDirectory(Assembly.GetExecutingAssembly());
            if (string.IsNullOrWhiteSpace(directory))
            {
                return null;
            }

            return Path.Combine(directory, "MaterialsUsage");
        }
    }
}
