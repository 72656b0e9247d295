using System;
using System.Windows.Forms;

namespace Melbetia.Revit.Obnero
{
    public static partial class Query
    {
        /// <summary>
        /// The host's main window, to own the add-in's modeless forms; null when the process has
        /// no main window handle (as under Mono, whose Form.Show fails on a zero owner handle).
        /// </summary>
        public static IWin32Window Owner()
        {
            return ExternalApplication.WindowHandle.Handle == IntPtr.Zero ? null : ExternalApplication.WindowHandle;
        }
    }
}
