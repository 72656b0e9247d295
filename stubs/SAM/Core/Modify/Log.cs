// Stand-in for SAM.Core.Modify.Log (SAM, which no registry serves).
namespace SAM.Core
{
    public static partial class Modify
    {
        /// <summary>
        /// Appends a time-stamped line to the file.
        /// </summary>
        public static bool Log(string path, string format, params object[] values)
        {
            try
            {
                System.IO.File.AppendAllText(path, string.Format("{0:yyyy-MM-dd HH:mm:ss}\t{1}{2}", System.DateTime.Now, string.Format(format, values), System.Environment.NewLine));
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }
    }
}
