/*
 * Provides a user control that shows an image, two numeric dimension boxes and a section-area box,
 * backed by an optional list of casing dimension records. Each value property reads its text box
 * through TryConvert and gives NaN when the text is not converted. Writing NaN to a value property
 * clears the box. Every text change in the three boxes is passed on as ValueChanged, with this
 * control as the sender. The list is set only at construction, and when no records are given, Load
 * hides the section-area row.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Melbetia.Core.Fentedor;

using SAM.Core.Windows;

namespace Melbetia.Windows
{
    public partial class DoubleDimensionControl : UserControl, IDimensionControl, IFilterControl
    {
        /// <summary>
        /// Raised by both TextChanged handlers with this control as sender, so subscribers see one
        /// source whichever box changed. Setting a value property also raises it when the new text
        /// differs from the old.
        /// </summary>
        public event System.EventHandler ValueChanged;

        /// <summary>
        /// Stays null when no records were supplied, and Load reads it to decide whether the
        /// section-area row is shown.
        /// </summary>
        private List<FentedorSteelConstructionCasingDimensions> fentedorSteelConstructionCasingDimensionsList;

        public DoubleDimensionControl()
        {
            // A null field here makes Load hide the section-area label and box.
            fentedorSteelConstructionCasingDimensionsList = null;
            InitializeComponent();
        }

        public DoubleDimensionControl(IEnumerable<FentedorSteelConstructionCasingDimensions> fentedorSteelConstructionCasingDimensionsList)
        {
            if (fentedorSteelConstructionCasingDimensionsList != null)
            {
                // Copies the sequence into a private list, so later changes to the caller's
                // collection do not reach this control. A null argument leaves the field null.
                this.fentedorSteelConstructionCasingDimensionsList = new List<FentedorSteelConstructionCasingDimensions>(fentedorSteelConstructionCasingDimensionsList);
            }

            InitializeComponent();
        }

        public DoubleDimensionControl(FentedorSteelConstructionCasingDimensions fentedorSteelConstructionCasingDimensions)
        {
            if(fentedorSteelConstructionCasingDimensions != null)
            {
                // Wraps the single record in a one-item list so that every constructor fills the
                // same field.
                fentedorSteelConstructionCasingDimensionsList = new List<FentedorSteelConstructionCasingDimensions>() { fentedorSteelConstructionCasingDimensions };
            }

            InitializeComponent();
        }

        private void DoubleDimensionControl_Load(object sender, EventArgs e)
        {
            // Load runs after construction, so this check sees whatever the chosen constructor
            // stored.
            if (fentedorSteelConstructionCasingDimensionsList == null)
            {
                Label_SectionArea.Visible = false;
                TextBox_SectionArea.Visible = false;
            }
        }

        /// <summary>
        /// Both dimension boxes share this handler, and their key presses are passed to the shared
        /// ControlText_NumberOnly.
        /// </summary>
        private void TextBox_Dimension_KeyPress(object sender, KeyPressEventArgs e)
        {
            SAM.Core.Windows.EventHandler.ControlText_NumberOnly(sender, e);
        }

        private void TextBox_SectionArea_KeyPress(object sender, KeyPressEventArgs e)
        {
            SAM.Core.Windows.EventHandler.ControlText_NumberOnly(sender, e);
        }

        public System.Drawing.Image Image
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

        public double DimensionValue_1
        {
            get
            {
                // Text that TryConvert rejects yields NaN rather than an exception, so callers
                // test the result with double.IsNaN.
                if (!SAM.Core.Query.TryConvert(TextBox_Dimension_1.Text, out double result))
                    return double.NaN;

                return result;
            }

            set
            {
                // NaN clears the box, so reading NaN and writing it back leaves the box empty.
                TextBox_Dimension_1.Text = double.IsNaN(value) ? null : value.ToString();
            }
        }

        public string DimensionDescription_1
        {
            get
            {
                return Label_Dimension_1.Text;
            }

            set
            {
                Label_Dimension_1.Text = value;
            }
        }

        public double DimensionValue_2
        {
            get
            {
                if (!SAM.Core.Query.TryConvert(TextBox_Dimension_2.Text, out double result))
                    return double.NaN;

                return result;
            }

            set
            {
                TextBox_Dimension_2.Text = double.IsNaN(value) ? null : value.ToString();
            }
        }

        public string DimensionDescription_2
        {
            get
            {
                return Label_Dimension_2.Text;
            }

            set
            {
                Label_Dimension_2.Text = value;
            }
        }

        public double SectionArea
        {
            get
            {
                if (!SAM.Core.Query.TryConvert(TextBox_SectionArea.Text, out double result))
                    return double.NaN;

                return result;
            }

            set
            {
                TextBox_SectionArea.Text = double.IsNaN(value) ? null : value.ToString();
            }
        }

        public string SectionAreaDescription
        {
            get
            {
                return Label_SectionArea.Text;
            }

            set
            {
                Label_SectionArea.Text = value;
            }
        }

        public bool HasValue
        {
            get
            {
                // True only when all three boxes convert. A blank section-area box makes this
                // false even while Load keeps that row hidden.
                return !double.IsNaN(DimensionValue_1) && !double.IsNaN(DimensionValue_2) && !double.IsNaN(SectionArea);
            }
        }

        public List<FentedorSteelConstructionCasingDimensions> FentedorSteelConstructionCasingDimensionsList
        {
            get
            {
                if (fentedorSteelConstructionCasingDimensionsList == null)
                    return null;

                // Builds a new list on each call, so callers cannot alter the stored one. The
                // records inside are the same references.
                return new List<FentedorSteelConstructionCasingDimensions>(fentedorSteelConstructionCasingDimensionsList);
            }
        }

        public IFilterControl Copy()
        {
            // The constructor copies the list again, so the copy and the original do not share a
            // list. The initializer setters then carry over the image, labels and texts, and NaN
            // values arrive as empty boxes. ValueChanged subscribers are not carried over.
            return new DoubleDimensionControl(fentedorSteelConstructionCasingDimensionsList)
            {
                Image = Image,
                DimensionValue_1 = DimensionValue_1,
                DimensionDescription_1 = DimensionDescription_1,
                DimensionValue_2 = DimensionValue_2,
                DimensionDescription_2 = DimensionDescription_2,
                SectionArea = SectionArea,
                SectionAreaDescription = SectionAreaDescription        
            };
        }

        private void TextBox_SectionArea_TextChanged(object sender, EventArgs e)
        {
            ValueChanged?.Invoke(this, e);
        }

        private void TextBox_Dimension_TextChanged(object sender, EventArgs e)
        {
            ValueChanged?.Invoke(this, e);
        }

        /// <summary>
        /// These explicit interface members forward to the Name and Visible properties inherited
        /// from Control.
        /// </summary>
        string IFilterControl.Name => this.Name;

        bool IFilterControl.Visible
        {
            get
            {
                return this.Visible;
            }

            set
            {
                this.Visible = value;
            }
        }

        
    }

}
