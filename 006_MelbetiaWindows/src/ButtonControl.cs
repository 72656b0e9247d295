/*
 * Wraps a stretched background picture and a centred label into one clickable button whose caption
 * is ButtonText. Clicks on the control itself, on the label or on the picture each raise the
 * single Clicked event with this control as sender, so subscribers need not know which surface was
 * hit.
 */
using System;
using System.Windows.Forms;

namespace Melbetia.Windows
{
    public partial class ButtonControl : UserControl
    {
        [System.ComponentModel.Category("Data")]
        [System.ComponentModel.Description("Button Clicked")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]

        public event EventHandler Clicked;

        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Description("Button Text")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        public string ButtonText
        {
            get
            {
                return Label_Main.Text;
            }

            set
            {
                Label_Main.Text = value;
            }
        }

        public ButtonControl()
        {
            InitializeComponent();
        }

        private void ButtonControl_Click(object sender, EventArgs e)
        {
            // All three click handlers pass the original EventArgs through unchanged, and the
            // null-conditional call makes a click with no subscribers a no-op.
            Clicked?.Invoke(this, e);
        }

        private void Label_Main_Click(object sender, EventArgs e)
        {
            Clicked?.Invoke(this, e);
        }

        private void PictureBox_Main_Click(object sender, EventArgs e)
        {
            Clicked?.Invoke(this, e);
        }
    }
}
