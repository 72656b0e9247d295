// Stand-in for SAM.Core.Windows.Query.Controls (SAM, which no registry serves).
using System.Collections.Generic;
using System.Windows.Forms;

namespace SAM.Core.Windows
{
    public static partial class Query
    {
        /// <summary>
        /// Every descendant of the control (children first, then their descendants, depth first)
        /// that is a T; null for a null control.
        /// </summary>
        public static List<T> Controls<T>(this Control control) where T : Control
        {
            if (control == null)
            {
                return null;
            }

            List<T> result = new List<T>();
            foreach (Control control_Child in control.Controls)
            {
                if (control_Child is T t)
                {
                    result.Add(t);
                }

                result.AddRange(Controls<T>(control_Child));
            }

            return result;
        }
    }
}
