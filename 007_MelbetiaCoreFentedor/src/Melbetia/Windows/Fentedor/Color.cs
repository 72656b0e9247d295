/*
 * Fixed colours for grids: a light grey for grayed cells, white for ordinary cells, and a separate
 * header colour.
 */
using System.Drawing;

namespace Melbetia.Windows.Fentedor
{
    public static class Color
    {
        public static System.Drawing.Color CellBackColor_Grayed { get; } = System.Drawing.Color.FromArgb(237, 238, 238);

        public static System.Drawing.Color CellBackColor { get; } = System.Drawing.Color.White;

        public static System.Drawing.Color HeaderBackColor { get; } = System.Drawing.Color.FromArgb(179, 0, 125);
    }
}
