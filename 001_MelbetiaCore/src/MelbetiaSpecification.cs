/*
 * Loads a delimited text file into a table kept for subclasses, treating the given number of rows,
 * two by default, as headers.
 */
using SAM.Core;
using System.Text;

namespace Melbetia.Core
{
    public class MelbetiaSpecification
    {
        protected DelimitedFileTable delimitedFileTable;

        public MelbetiaSpecification(string path, int headerCount = 2)
        {
            // Load is virtual and is called from the constructor, so a subclass override runs
            // before that subclass's own constructor body.
            Load(path, headerCount);
        }

        public MelbetiaSpecification(string path, Encoding encoding, int headerCount = 2)
        {
            Load(path, encoding, headerCount);
        }

        public virtual void Load(string path, int headerCount = 2)
        {
            // Without an encoding argument, the encoding comes from Query.Encoding().
            delimitedFileTable = SAM.Core.Create.DelimitedFileTable(DelimitedFileType.Txt, path, 0, headerCount, Query.Encoding());
        }

        public virtual void Load(string path, Encoding encoding, int headerCount = 2)
        {
            delimitedFileTable = SAM.Core.Create.DelimitedFileTable(DelimitedFileType.Txt, path, 0, headerCount, encoding);        
        }
    }
}
