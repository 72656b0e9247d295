// Stand-in for SAM.Core.Windows.WindowHandle (SAM, which no registry serves).
using System;
using System.Windows.Forms;

namespace SAM.Core.Windows
{
    /// <summary>
    /// A native window handle usable as owner of forms.
    /// </summary>
    public class WindowHandle : IWin32Window
    {
        public WindowHandle(IntPtr handle)
        {
            Handle = handle;
        }

        public IntPtr Handle { get; }
    }
}
