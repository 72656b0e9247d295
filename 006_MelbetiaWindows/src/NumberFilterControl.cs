/*
 * Builds a numeric filter from a description label, an icon and a hinted text box whose text is
 * parsed into a nullable double each time Value is read. Key presses pass through SAM's
 * number-only handler, and every text change is re-raised as ValueChanged. Copy and the explicit
 * IFilterControl members let filter lists clone the control and show or hide it.
 */
using SAM.Core;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Melbetia.Windows
{
    public partial class NumberFilterControl : UserControl, IFilterControl
    {
        [Category("Data"), Description("Description displayed above the textbox")]
        public string Description
        {
            get
            {
                return Label_Text.Text;
            }

            set
            {
                Label_Text.Text = value;
            }
        }

        [Browsable(true), Category("Data")]
        public event EventHandler ValueChanged;

        public double? Value
        {
            get
            {
                // The text is parsed again on every read, and when TryConvert fails the result is
                // null rather than an exception.
                if (SAM.Core.Query.TryConvert(TextBox_Value.Text, out double? value))
                {
                    return value;
                }
                else
                {
                    return null;
                }
            }

            set
            {
                // A null value writes null text, and any other value is formatted with
                // double.ToString in the current culture.
                TextBox_Value.Text = value == null ? null : value.ToString();
            }
        }

        [Category("Data"), Description("Hint")]
        public string Hint
        {
            get
            {
                return TextBox_Value.Hint;
            }

            set
            {
                TextBox_Value.Hint = value;
            }
        }

        public Image Image
        {
            get
            {
                return PictureBox_Main.Image;
            }

            set
            {
                PictureBox_Main.Image = value;
            }
        }

        public bool HasValue
        {
            get
            {
                // A gray fore colour counts as no value, whatever the text holds.
                if (TextBox_Value.ForeColor == Color.Gray)
                    return false;

                double? value = Value;
                // A converted NaN also counts as no value.
                return value.HasValue && value.Value != null && !double.IsNaN(value.Value);
            }
        }

        public NumberFilterControl()
        {
            InitializeComponent();
        }

        private void TextBox_Value_KeyPress(object sender, KeyPressEventArgs e)
        {
            SAM.Core.Windows.EventHandler.ControlText_NumberOnly(sender, e);
        }

        private void TextBox_Value_TextChanged(object sender, EventArgs e)
        {
            // Fires for every text change, including partial input while typing and assignments
            // through Value.
            var eventHandler = ValueChanged;
            if (eventHandler != null)
                eventHandler(this, e);
        }

        public IFilterControl Copy()
        {
            NumberFilterControl result = new NumberFilterControl();
            result.Description = Description;
            // Copying goes through Value, so text that fails to convert becomes null in the copy.
            // Hint and ValueChanged subscribers are not copied.
            result.Value = Value;
            result.Image = Image;

            result.Name = Name;

            return result;
        }

        private void TextBox_Value_Enter(object sender, EventArgs e)
        {

        }

        string IFilterControl.Name
        {
            get
            {
                return Name;
            }
        }

        bool IFilterControl.Visible
        {
            get
            {
                return Visible;
            }
            set
            {
                Visible = value;
            }
        }
    }
}
