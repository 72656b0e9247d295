/*
 * Offers the steel support types as image-and-text check boxes, of which at most one stays
 * checked, and reports that one as a filter value. The constructor makes one CheckBoxControl per
 * type, tagged with the type, then checks the first type through the FentedorSteelSupportType
 * setter. Checking a box clears every other box and raises ValueChanged; clearing a box raises
 * nothing. The value is read back from the boxes each time, so the boxes hold the only selection
 * state.
 */
using Melbetia.Core.Fentedor;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Melbetia.Windows.Controls
{
    /// <summary>
    /// One choice for each steel support type, the first chosen at the start. Each choice sits in
    /// its own control, so choosing one clears the others here.
    /// </summary>
    public class FentedorSteelSupportTypeControl : UserControl, IFilterControl
    {
        public event EventHandler ValueChanged;

        /// <summary>
        /// Kept, with the translator, so that Copy can build a control with the same choices in the
        /// same order.
        /// </summary>
        private List<FentedorSteelSupportType> fentedorSteelSupportTypes;
        private Translator.Translator translator;
        private FlowLayoutPanel FlowLayoutPanel_Main;

        public FentedorSteelSupportTypeControl(List<FentedorSteelSupportType> fentedorSteelSupportTypes, Translator.Translator translator)
        {
            this.fentedorSteelSupportTypes = fentedorSteelSupportTypes;
            this.translator = translator;

            FlowLayoutPanel_Main = new FlowLayoutPanel()
            {
                Name = "FlowLayoutPanel_Main",
                Dock = DockStyle.Fill,
                FlowDirection = FlowDirection.TopDown
            };
            Controls.Add(FlowLayoutPanel_Main);
            Size = new System.Drawing.Size(440, 300);

            foreach (FentedorSteelSupportType fentedorSteelSupportType in fentedorSteelSupportTypes)
            {
                // The tag carries the enum value that the getter returns and that the setter
                // compares against.
                CheckBoxControl checkBoxControl = new CheckBoxControl(Fentedor.Query.Image(fentedorSteelSupportType), Melbetia.Translator.Query.TranslateEnum(translator, fentedorSteelSupportType))
                {
                    Name = "CheckBoxControl_" + fentedorSteelSupportType.ToString(),
                    Tag = fentedorSteelSupportType
                };
                checkBoxControl.CheckedChanged += CheckBoxControl_CheckedChanged;
                FlowLayoutPanel_Main.Controls.Add(checkBoxControl);
            }

            // An empty list leaves no box checked, so the getter yields Undefined.
            if (fentedorSteelSupportTypes.Count != 0)
            {
                FentedorSteelSupportType = fentedorSteelSupportTypes[0];
            }
        }

        public FentedorSteelSupportType FentedorSteelSupportType
        {
            get
            {
                // Returns the tag of the first checked box in panel order; the foreach casts every
                // child of the panel to CheckBoxControl.
                foreach (CheckBoxControl checkBoxControl in FlowLayoutPanel_Main.Controls)
                {
                    if (checkBoxControl.Checked)
                    {
                        return (FentedorSteelSupportType)checkBoxControl.Tag;
                    }
                }

                return FentedorSteelSupportType.Undefined;
            }

            set
            {
                foreach (CheckBoxControl checkBoxControl in FlowLayoutPanel_Main.Controls)
                {
                    // Compares the value with each boxed enum tag. The matching box is checked and
                    // all others are cleared, so a value with no box, such as Undefined when it is
                    // not listed, clears them all.
                    checkBoxControl.Checked = value.Equals(checkBoxControl.Tag);
                }
            }
        }

        public bool HasValue
        {
            get
            {
                return FentedorSteelSupportType != FentedorSteelSupportType.Undefined;
            }
        }

        public IFilterControl Copy()
        {
            // The initializer runs after the constructor, so the copied value replaces the default
            // first choice.
            return new FentedorSteelSupportTypeControl(fentedorSteelSupportTypes, translator)
            {
                Name = Name,
                FentedorSteelSupportType = FentedorSteelSupportType
            };
        }

        private void CheckBoxControl_CheckedChanged(object sender, EventArgs e)
        {
            CheckBoxControl checkBoxControl = (CheckBoxControl)sender;
            // Returning on clears means the clears made below trigger nothing here, so one check
            // gives one ValueChanged.
            if (!checkBoxControl.Checked)
            {
                return;
            }

            foreach (CheckBoxControl checkBoxControl_Other in FlowLayoutPanel_Main.Controls)
            {
                if (checkBoxControl_Other != checkBoxControl)
                {
                    checkBoxControl_Other.Checked = false;
                }
            }

            ValueChanged?.Invoke(this, e);
        }

        /// <summary>
        /// These interface members pass straight through to the control's own Name and Visible.
        /// </summary>
        string IFilterControl.Name => Name;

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
