using SAM.Core;
using System;
using System.IO;
using System.Reflection;

namespace Melbetia.Core
{
    public static partial class Modify
    {
        /// <summary>
        /// Deletes the whole temporary directory recursively; returns false when no directory
        /// exists.
        /// </summary>
        public static bool DeleteTemporaryDirectory()
        {
            string temporaryDirectory = Query.TemporaryDirectory();

            if (string.IsNullOrWhiteSpace(temporaryDirectory) || !Directory.Exists(temporaryDirectory))
                return false;

            Directory.Delete(temporaryDirectory, true);
            return true;
        }
        
        /// <summary>
        /// Appends to one file per local day in the Log folder next to the assembly (made in its
        /// parent folder when neither has one), for example 2024-05-01.log. Any exception is
        /// swallowed and reported as false.
        /// </summary>
        public static bool Log(string format, params object[] values)
        {
            string path = Query.Directory(Assembly.GetExecutingAssembly(), "Log", true);
            try
            {
                if (!SAM.Core.Create.Directory(path))
                    return false;

                SAM.Core.Modify.Log(System.IO.Path.Combine(path, DateTime.Now.ToString("yyyy-MM-dd") + ".log"), format, values);

            }
            catch
            {
                return false;
            }

            return true;
        }
    }
}
