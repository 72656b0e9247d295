/*
 * Pairs a radio button with an icon and a description label, exposes the radio button's state as
 * Checked, and re-raises its CheckedChanged with this control as sender. Each instance holds its
 * radio button in its own container, so WinForms does not uncheck other instances automatically.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Melbetia.Windows
{
    public partial class CheckBoxControl : UserControl
    {

        [Browsable(true), Category("Data")]
        public event EventHandler CheckedChanged;

        public CheckBoxControl()
        {
            InitializeComponent();
        }

        public CheckBoxControl(Image image, string description)
        {
            InitializeComponent();

            PictureBox_Main.Image = image;
            Label_Text.Text = description;
        }

        public bool Checked
        {
            get
            {
                return RadioButton_Main.Checked;
            }

            set
            {
                RadioButton_Main.Checked = value;
            }
        }

        private void RadioButton_Main_CheckedChanged(object sender, EventArgs e)
        {
            var eventHandler = CheckedChanged;
            if (eventHandler != null)
                eventHandler(this, e);
        }
    }
}
