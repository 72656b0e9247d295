/*
 * Gathers the inputs for converting straight duct runs into prefabricated segments, and hands each
 * step to the host as a user action through UserActionRequested. Picking ducts stores the returned
 * duct instances and fills the duct-name list. Picking a surface sends the stored instances onward
 * and replaces them with the action's result. Splitting checks the segment length, keeps only the
 * instances whose name matches the chosen duct type, and raises a SplitDuctsAction; when that
 * succeeds the form closes with DialogResult.OK. Translator is read in the load handler to fill
 * the yes/no list and to translate the split button caption.
 */
using Melbetia.Translator;
using Melbetia.Windows.Forms;
using SAM.Core;
using SAM.Core.Windows;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Melbetia.Windows.Obnero
{
    public partial class SplitDuctsForm : Form
    {
        /// <summary>
        /// Set by the constructor; its ObneroDuctManager is passed to every action this form
        /// creates.
        /// </summary>
        private Core.Obnero.ObneroSystemManager obneroSystemManager = null;
        /// <summary>
        /// Current duct selection, null until a duct pick succeeds. Both the select-ducts and
        /// select-surface results replace it, and it is read, filtered by name or unfiltered, when
        /// the next action is built.
        /// </summary>
        private List<Core.Obnero.ObneroDuctInstance> obneroDuctInstances = null;

        /// <summary>
        /// ORs one extended-style bit into the base creation parameters, so every style bit the
        /// base class sets is kept.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x02000000;
                return cp;
            }
        }

        public SplitDuctsForm(Core.Obnero.ObneroSystemManager obneroSystemManager)
        {
            this.obneroSystemManager = obneroSystemManager;

            InitializeComponent();
        }

        /// <summary>
        /// Used for every message box, the yes/no combo texts and the split button caption.
        /// </summary>
        public Translator.Translator Translator { get; set; }

        public event UserActionRequestedEventHandler UserActionRequested;

        private void ObneroButtonControl_SplitDucts_Click(object sender, EventArgs e)
        {
            Core.Modify.Log("Split ducts button clicked");

            // The text box holds millimetres and GetLength returns metres, so the 0.15 to 1.25
            // bounds mean 150 to 1250 mm. For example, "1200" gives 1.2 and passes, "100" gives
            // 0.1 and shows message 18, and text that cannot be parsed gives NaN and is rejected
            // too.
            double length = GetLength();
            if (double.IsNaN(length) || length < 0.15 || length > 1.25)
            {
                Melbetia.Translator.Query.Message(Translator, 18, "Podana długość odcinka powinna zawierać się w przedziale 150-1250mm");
                return;
            }
            Core.Modify.Log("Duct length: {0}", length);


            // GetSplitDuctsAction reads the length again from the same text box, so the action
            // receives the value just checked.
            SplitDuctsAction splitDuctsAction = GetSplitDuctsAction();
            if (splitDuctsAction == null)
            {
                Core.Modify.Log($"Could not create valid SplitDuctsAction");
                return;
            }
            Core.Modify.Log($"Invoking UserActionRequested");
            UserActionRequested.Invoke(this, new UserActionRequestedEventArgs(splitDuctsAction));
            splitDuctsAction.UserActionComplited += SplitDuctsAction_UserActionComplited;
        }

        /// <summary>
        /// Combines the name-filtered instances, the length in metres and the removal choice;
        /// remove is true only when the combo maps to YesNo.Yes.
        /// </summary>
        private SplitDuctsAction GetSplitDuctsAction()
        {
            List<Core.Obnero.ObneroDuctInstance> obneroDuctInstances = GetObneroDuctInstances();
            bool remove = Melbetia.Windows.Query.Enum<Core.YesNo>(ComboBox_Remove, Translator) == Core.YesNo.Yes;

            return new SplitDuctsAction(obneroSystemManager.ObneroDuctManager, obneroDuctInstances, GetLength(), remove);

        }


        /// <summary>
        /// With filter false, returns a new copy of the stored list, so changes to the result leave
        /// the stored list untouched. Otherwise FindAll returns the instances whose Name exactly
        /// equals the combo text. The result is null when nothing is stored and empty when no name
        /// matches.
        /// </summary>
        private List<Core.Obnero.ObneroDuctInstance> GetObneroDuctInstances(bool filter = true)
        {
            if (!filter)
            {
                return obneroDuctInstances == null ? null : new List<Core.Obnero.ObneroDuctInstance>(obneroDuctInstances);
            }

            string name = ComboBox_Ducts.Text;
            return obneroDuctInstances?.FindAll(x => x.Name == name);
        }

        /// <summary>
        /// Returns NaN when parsing fails, so callers test with double.IsNaN. Success divides by
        /// 1000 to turn millimetres into metres.
        /// </summary>
        private double GetLength()
        {
            double result;
            bool success = TextBox_Length.Text.TryConvert(out result);
            if (!success)
            {
                return double.NaN;
            }
            return result / 1000;
        }

        /// <summary>
        /// Any result other than Succedded shows message 19 and leaves the form open so the
        /// criteria can be changed.
        /// </summary>
        private void SplitDuctsAction_UserActionComplited(object sender, UserActionComplitedEventArgs e)
        {
            if (e.UserActionResult != UserActionResult.Succedded)
            {
                Melbetia.Translator.Query.Message(Translator, 19, "Nie udało się podzielić kanałów. Zmień kryteria podziału.");
                return;
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        private void SplitDuctsForm_Load(object sender, EventArgs e)
        {
            // Offers only Yes and No, in enum order with Undefined dropped, and defaults to No.
            List<Core.YesNo> yesNos = new List<Core.YesNo>(Enum.GetValues(typeof(Core.YesNo)).Cast<Core.YesNo>());
            yesNos.Sort();
            yesNos.Remove(Core.YesNo.Undefined);

            ComboBox_Remove.AddRange(Translator, yesNos);
            ComboBox_Remove.SetText(Translator, Core.YesNo.No);

            TextBox_Length.Text = 1200.ToString();
            TextBox_Length.KeyPress += TextBox_Length_KeyPress;

            ObneroButtonControl_SplitDucts.Description = Translator.TranslateOther(nameof(ObneroButtonControl_SplitDucts), ObneroButtonControl_SplitDucts.Description);
        }

        private void TextBox_Length_KeyPress(object sender, KeyPressEventArgs e)
        {
            SAM.Core.Windows.EventHandler.ControlText_NumberOnly(sender, e);
        }

        /// <summary>
        /// Starts an interactive duct pick in the host; its result arrives in
        /// SelectDucts_UserActionComplited.
        /// </summary>
        private void ObneroButtonControl_SelectDucts_Click(object sender, EventArgs e)
        {
            SelectDuctsAction selectDuctsAction = new SelectDuctsAction(obneroSystemManager?.ObneroDuctManager);
            UserActionRequested.Invoke(this, new UserActionRequestedEventArgs(selectDuctsAction));
            selectDuctsAction.UserActionComplited += SelectDucts_UserActionComplited;
        }

        /// <summary>
        /// A failed action or a sender of another type keeps the previous selection and name list.
        /// </summary>
        private void SelectDucts_UserActionComplited(object sender, UserActionComplitedEventArgs e)
        {
            if (e.UserActionResult != UserActionResult.Succedded)
            {
                return;
            }

            SelectDuctsAction selectDuctsAction = sender as SelectDuctsAction;
            if (selectDuctsAction == null)
            {
                return;
            }

            obneroDuctInstances = selectDuctsAction.ObneroDuctInstances;
            LoadObneroDuctInstances();
        }

        /// <summary>
        /// Rebuilds the name list from the stored instances. An empty or null selection leaves the
        /// list empty and the remove combo enabled.
        /// </summary>
        private void LoadObneroDuctInstances()
        {
            ComboBox_Remove.Enabled = true;
            string text = ComboBox_Ducts.Text;
            ComboBox_Ducts.Items.Clear();

            if (obneroDuctInstances == null || obneroDuctInstances.Count == 0)
            {
                return;
            }

            // Null and blank names are dropped and duplicates merged, so instances named B, A, A
            // give A and B after sorting, and message 20 asks for a single type.
            List<string> names = obneroDuctInstances.ConvertAll(x => x?.Name).FindAll(x => !string.IsNullOrWhiteSpace(x)).Distinct().ToList();
            if (names == null || names.Count == 0)
            {
                return;
            }

            names.Sort();
            if (names.Count > 1)
            {
                Melbetia.Translator.Query.Message(Translator, 20, "Uwaga zaznaczono różne typy kanałów. Proszę wybrać jeden typ");
            }
            foreach (string name in names)
            {
                ComboBox_Ducts.Items.Add(name);
            }

            // When the earlier text is blank, the first name alphabetically is selected; otherwise
            // the earlier text is written back so the previous choice survives a new pick.
            if (string.IsNullOrWhiteSpace(text) && ComboBox_Ducts.Items.Count != 0)
            {
                ComboBox_Ducts.SelectedItem = ComboBox_Ducts.Items[0];
            }
            else
            {
                ComboBox_Ducts.Text = text;
            }

            // If any selected instance is not connected, removal is forced to Yes and the combo is
            // locked. Otherwise it stays enabled with its current value.
            if (obneroDuctInstances != null && obneroDuctInstances.Count > 0)
            {
                Core.Obnero.ObneroDuctInstance obneroDuctInstance = obneroDuctInstances.Find(x => !x.IsConnected);
                if (obneroDuctInstance != null)
                {
                    ComboBox_Remove.SetText(Translator, Core.YesNo.Yes);
                    ComboBox_Remove.Enabled = false;
                }
            }


        }

        /// <summary>
        /// Needs a stored selection and passes all selected ducts unfiltered by name; with none
        /// selected, message 21 is shown.
        /// </summary>
        private void ObneroButtonControl_SelectSurface_Click(object sender, EventArgs e)
        {
            List<Core.Obnero.ObneroDuctInstance> obneroDuctInstances = GetObneroDuctInstances(false);
            if (obneroDuctInstances == null || obneroDuctInstances.Count == 0)
            {
                Melbetia.Translator.Query.Message(Translator, 21, "Nie wybrano kanałów. Proszę wybrać kanały.");
                return;
            }

            SelectDuctSurfaceAction selectDuctsAction = new SelectDuctSurfaceAction(obneroSystemManager?.ObneroDuctManager, obneroDuctInstances);
            UserActionRequested.Invoke(this, new UserActionRequestedEventArgs(selectDuctsAction));
            selectDuctsAction.UserActionComplited += SelectSurface_UserActionComplited;
        }

        /// <summary>
        /// Replaces the stored selection with the action's instances, which the next split then
        /// filters by name; the duct-name list is not rebuilt here.
        /// </summary>
        private void SelectSurface_UserActionComplited(object sender, UserActionComplitedEventArgs e)
        {
            SelectDuctSurfaceAction selectDuctSurfaceAction = sender as SelectDuctSurfaceAction;
            if (selectDuctSurfaceAction == null)
            {
                return;
            }

            obneroDuctInstances = selectDuctSurfaceAction.ObneroDuctInstances;
        }

        /// <summary>
        /// Shows the contact form modally, owned by this form; the using block disposes it on
        /// return.
        /// </summary>
        private void PictureBox_Email_Click(object sender, EventArgs e)
        {
            using (ContactForm contactForm = new ContactForm())
            {
                DialogResult dialogResult = contactForm.ShowDialog(this);
                if (dialogResult == DialogResult.OK)
                {
                }
            }
        }
    }
}
