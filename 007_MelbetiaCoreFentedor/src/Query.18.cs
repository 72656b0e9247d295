/*
 * Maps each system type to its specification file. It scans the specification directory for *.spec
 * files and parses each file name, without its extension, into FentedorSystemType. It returns null
 * when the directory is blank or holds no spec files, and skips names that parse to Undefined.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace Melbetia.Core.Fentedor
{
    public static partial class Query
    {
        public static Dictionary<FentedorSystemType, string> SpecificationFilePathDictionary()
        {
            string directory = Core.Query.SpecyficationDirectory(Assembly.GetExecutingAssembly());
            if (string.IsNullOrWhiteSpace(directory))
            {
                return null;
            }

            // Directory.GetFiles throws DirectoryNotFoundException if the directory named does not
            // exist.
            string[] paths = Directory.GetFiles(directory, "*.spec");
            if (paths == null || paths.Length == 0)
            {
                return null;
            }

            Dictionary<FentedorSystemType, string> dictionary = new Dictionary<FentedorSystemType, string>();
            foreach (string path in paths)
            {
                string fileName = Path.GetFileNameWithoutExtension(path);
                if (string.IsNullOrWhiteSpace(fileName))
                {
                    continue;
                }

                FentedorSystemType fentedorSystemType = SAM.Core.Query.Enum<FentedorSystemType>(fileName);
                if (fentedorSystemType == FentedorSystemType.Undefined)
                {
                    continue;
                }

                // This uses indexer assignment, so when two files parse to the same type, the one
                // that comes later in the GetFiles order wins.
                dictionary[fentedorSystemType] = path;
            }

            return dictionary;
        }
    }
}
