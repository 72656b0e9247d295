// Stand-in for SAM.Core.Windows.EventHandler.ControlText_NumberOnly (SAM, which no registry serves).
using System.Windows.Forms;

namespace SAM.Core.Windows
{
    public static partial class EventHandler
    {
        /// <summary>
        /// KeyPress handler letting through only digits, control keys, one decimal point or comma
        /// and a leading minus.
        /// </summary>
        public static void ControlText_NumberOnly(object sender, KeyPressEventArgs e)
        {
            char @char = e.KeyChar;
            if (char.IsControl(@char) || char.IsDigit(@char))
            {
                return;
            }

            TextBox textBox = sender as TextBox;
            string text = (sender as Control)?.Text ?? string.Empty;
            if ((@char == '.' || @char == ',') && text.IndexOfAny(new char[] { '.', ',' }) == -1)
            {
                return;
            }

            if (@char == '-' && !text.Contains("-") && (textBox == null || textBox.SelectionStart == 0))
            {
                return;
            }

            e.Handled = true;
        }
    }
}
