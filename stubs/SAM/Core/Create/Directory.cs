// Stand-in for SAM.Core.Create.Directory (SAM, which no registry serves).
namespace SAM.Core
{
    public static partial class Create
    {
        /// <summary>
        /// Makes the folder when it is missing; false when it cannot be made.
        /// </summary>
        public static bool Directory(string path)
        {
            try
            {
                System.IO.Directory.CreateDirectory(path);
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }
    }
}
