/*
 * Builds a drop-down filter from a description label, an icon and a list-only combo box whose text
 * is the filter value. Selection changes are re-raised as ValueChanged, and Copy builds a separate
 * control with the same description, items, image, selection and name for IFilterControl
 * consumers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Melbetia.Windows
{
    public partial class ComboBoxFilterControl : UserControl, IFilterControl
    {
        [Browsable(true), Category("Data")]
        public event EventHandler ValueChanged;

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

        /// <summary>
        /// Returns the combo box's live item collection, so adding or removing items here changes
        /// the list shown.
        /// </summary>
        public ComboBox.ObjectCollection Items
        {
            get
            {
                return ComboBox_Values.Items;
            }
        }

        public string Value
        {
            get
            {
                return ComboBox_Values.Text;
            }

            set
            {
                ComboBox_Values.Text = value;
            }
        }

        public bool HasValue
        {
            get
            {
                // Empty or whitespace-only text, including no selection, counts as no value.
                return !string.IsNullOrWhiteSpace(Value);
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

        public ComboBoxFilterControl()
        {
            InitializeComponent();
        }

        private void ComboBox_Values_SelectedIndexChanged(object sender, EventArgs e)
        {
            var eventHandler = ValueChanged;
            if (eventHandler != null)
                eventHandler(this, e);
        }

        /// <summary>
        /// Items are copied before Value is set so the copy's text can match an existing entry.
        /// Item objects and the Image instance are shared by reference, and ValueChanged
        /// subscribers are not carried over.
        /// </summary>
        public IFilterControl Copy()
        {
            ComboBoxFilterControl result = new ComboBoxFilterControl();
            result.Description = this.Description;

            if (this.Items != null)
            {
                foreach (var item in this.Items)
                    result.Items.Add(item);
            }

            result.Image = this.Image;
            result.Value = this.Value;

            result.Name = this.Name;

            return result;
        }

        /// <summary>
        /// Through IFilterControl the name is read-only and mirrors Control.Name.
        /// </summary>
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
