/*
 * Provides a user control that shows an image, one numeric dimension box and a section-area box,
 * tied to a single casing dimension record. Values are read from the boxes through TryConvert,
 * giving NaN for text that does not convert. Writing NaN to a value property clears the box. Any
 * edit in either box is passed on as ValueChanged with this control as the sender. Copy builds a
 * new control from the same record and the current texts.
 */
using Melbetia.Core.Fentedor;

using SAM.Core.Windows;

using System;
using System.Windows.Forms;

namespace Melbetia.Windows
{
    public partial class SingleDimensionControl : UserControl, IDimensionControl, IFilterControl
    {
        public event System.EventHandler ValueChanged;

        /// <summary>
        /// Held by reference exactly as passed, null included, and never reassigned after
        /// construction.
        /// </summary>
        private FentedorSteelConstructionCasingDimensions fentedorSteelConstructionCasingDimensions;

        public SingleDimensionControl(FentedorSteelConstructionCasingDimensions fentedorSteelConstructionCasingDimensions)
        {
            this.fentedorSteelConstructionCasingDimensions = fentedorSteelConstructionCasingDimensions;

            InitializeComponent();
        }

        /// <summary>
        /// Unlike the two-dimension control, this one never hides the section-area row, even when
        /// the record is null.
        /// </summary>
        private void SingleDimensionControl_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Key presses in the dimension box go to the shared ControlText_NumberOnly, as the
        /// section-area box's do below.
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

        public double DimensionValue
        {
            get
            {
                // Text that TryConvert rejects gives NaN, so callers check with double.IsNaN
                // instead of catching errors.
                if (!SAM.Core.Query.TryConvert(TextBox_Dimension.Text, out double result))
                    return double.NaN;

                return result;
            }

            set
            {
                // NaN clears the box rather than showing "NaN".
                TextBox_Dimension.Text = double.IsNaN(value) ? null : value.ToString();
            }
        }

        public string DimensionDescription
        {
            get
            {
                return Label_Dimension.Text;
            }

            set
            {
                Label_Dimension.Text = value;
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
                // True only when both boxes convert to numbers.
                return !double.IsNaN(DimensionValue) && !double.IsNaN(SectionArea);
            }
        }

        public FentedorSteelConstructionCasingDimensions FentedorSteelConstructionCasingDimensions
        {
            get
            {
                // Returns the stored instance itself, not a copy.
                return fentedorSteelConstructionCasingDimensions;
            }
        }

        public IFilterControl Copy()
        {
            // The copy shares the same record instance. The image, labels and texts are carried
            // over through the setters, but event subscribers are not.
            return new SingleDimensionControl(fentedorSteelConstructionCasingDimensions)
            {
                Image = Image,
                DimensionValue = DimensionValue,
                DimensionDescription = DimensionDescription,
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
