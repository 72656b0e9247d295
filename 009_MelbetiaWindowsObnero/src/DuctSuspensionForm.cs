/*
 * Lets the user change duct suspensions in the model by building action objects and passing them
 * out through UserActionRequested; the form never runs an action itself. The select button raises
 * a SelectSuspensionInstancesAction, and when it succeeds its list is stored and "only selected"
 * is checked. The change button then builds a ChangeSuspensionAction from that list, the On/Off
 * state and the two checkboxes. If that action succeeds, the form closes with DialogResult.OK. The
 * radio pair and the On/Off pair are each kept mutually exclusive by their own handlers.
 */
using Melbetia.Core;
using Melbetia.Core.Obnero;
using Melbetia.Windows.Obnero.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Melbetia.Windows.Obnero
{
    public partial class DuctSuspensionForm : Form
    {
        public event UserActionRequestedEventHandler UserActionRequested;

        private Core.Obnero.ObneroSystemManager obneroSystemManager;

        /// <summary>
        /// Stays null until a selection succeeds. Each successful selection replaces it entirely,
        /// even with an empty list.
        /// </summary>
        private List<Core.Obnero.ObneroSuspensionInstance> obneroSuspensionInstances;

        public Translator.Translator Translator { get; set; }        

        /// <summary>
        /// The manager may be null, and then both actions receive a null duct manager through the
        /// ?. operator.
        /// </summary>
        public DuctSuspensionForm(Core.Obnero.ObneroSystemManager obneroSystemManager)
        {
            this.obneroSystemManager = obneroSystemManager;
            InitializeComponent();
        }

        /// <summary>
        /// Adds the Win32 WS_EX_COMPOSITED extended style so the form and its child controls paint
        /// together, which reduces flicker.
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

        private void ObneroButtonControl_ChangeSuspension_Click(object sender, EventArgs e)
        {
            // With both checkboxes cleared there is nothing to change, so no action is raised.
            if(CheckBox_FittingElements.Checked == false && CheckBox_StraightElements.Checked == false)
            {
                return;
            }
            
            // Off.Active is therefore the turn-on flag. With the all-elements option checked no
            // instance list is passed, so every fitting in the model is changed.
            ChangeSuspensionAction changeSuspensionAction = new ChangeSuspensionAction(obneroSystemManager?.ObneroDuctManager, RadioButton_SelectAll.Checked ? null : obneroSuspensionInstances, ObneroButtonControl_Off.Active, CheckBox_StraightElements.Checked, CheckBox_FittingElements.Checked);
            if(changeSuspensionAction == null)
            {
                return;
            }
            
            UserActionRequested(this, new UserActionRequestedEventArgs(changeSuspensionAction));
            
            changeSuspensionAction.UserActionComplited += (sender_ChangeSuspension, e_ChangeSuspension) => ChangeSuspensionAction_UserActionComplited(sender_ChangeSuspension, e_ChangeSuspension);
        }
        
        private void ChangeSuspensionAction_UserActionComplited(object sender, UserActionComplitedEventArgs e)
        {
            // Any result other than Succedded leaves the form open, so the user can adjust the
            // settings and try again.
            if (e.UserActionResult != UserActionResult.Succedded)
                return;

            DialogResult = DialogResult.OK;
            Close();
        }
        
        private void DuctSuspensionForm_Load(object sender, EventArgs e)
        {
            // The control name and the designer caption are both passed to the translator, and the
            // result replaces the caption when the form loads.
            ObneroButtonControl_SplitDucts.Description = Melbetia.Translator.Query.TranslateOther(Translator, nameof(ObneroButtonControl_SplitDucts), ObneroButtonControl_SplitDucts.Description);
            // The designer marks both buttons active, so clearing Off here makes On the only
            // active choice. A change made without touching On/Off therefore passes false as the
            // turn-on flag.
            ObneroButtonControl_Off.Active = false;
        }
        
        private void ObneroButtonControl_SelectSuspensionInstances_Click(object sender, EventArgs e)
        {
            
            SelectSuspensionInstancesAction selectSuspensionInstancesAction = new SelectSuspensionInstancesAction(obneroSystemManager?.ObneroDuctManager);
            
            UserActionRequested(this, new UserActionRequestedEventArgs(selectSuspensionInstancesAction));
            
            selectSuspensionInstancesAction.UserActionComplited += (sender_ChangeSuspension, e_ChangeSuspension) => SelectSuspensionInstances_UserActionComplited(sender_ChangeSuspension, e_ChangeSuspension);
        }
        
        private void SelectSuspensionInstances_UserActionComplited(object sender, UserActionComplitedEventArgs e)
        {
            if (e.UserActionResult != UserActionResult.Succedded)
                return;

            SelectSuspensionInstancesAction selectSuspensionInstancesAction = sender as SelectSuspensionInstancesAction;
            
            if(selectSuspensionInstancesAction == null)
            {
                return;
            }
                
            obneroSuspensionInstances = selectSuspensionInstancesAction.ObneroSuspensionInstances;
            
            // A null or empty selection still replaces the stored list but leaves the radio
            // buttons as they were.
            if(obneroSuspensionInstances != null && obneroSuspensionInstances.Count != 0)
            {
                RadioButton_Selected.Checked = true;
            }
        }
        
        private void PictureBox_Email_Click(object sender, EventArgs e)
        {            
            using (Forms.ContactForm contactForm = new Forms.ContactForm())
            {
                contactForm.ShowDialog(this);
            }
        }
        
        private void RadioButton_SelectAll_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton radioButton = sender as RadioButton;

            // The other button's handler is detached while this one sets it, so the two handlers
            // do not call each other back. For example, checking SelectAll clears Selected without
            // Selected's handler changing SelectAll again.
            RadioButton_Selected.CheckedChanged -= RadioButton_Selected_CheckedChanged;
            RadioButton_Selected.Checked = !radioButton.Checked;
            RadioButton_Selected.CheckedChanged += RadioButton_Selected_CheckedChanged;
        }
        
        private void RadioButton_Selected_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton radioButton = sender as RadioButton;

            RadioButton_SelectAll.CheckedChanged -= RadioButton_SelectAll_CheckedChanged;
            RadioButton_SelectAll.Checked = !radioButton.Checked;
            RadioButton_SelectAll.CheckedChanged += RadioButton_SelectAll_CheckedChanged;
        }

        /// <summary>
        /// Clicking On makes Off active and On inactive, so Off.Active being true records that On
        /// was chosen. Clicking Off does the reverse.
        /// </summary>
        private void ObneroButtonControl_On_Click(object sender, EventArgs e)
        {
            ObneroButtonControl_Off.Active = true;
            ObneroButtonControl_On.Active = false;
        }

        private void ObneroButtonControl_Off_Click(object sender, EventArgs e)
        {
            ObneroButtonControl_Off.Active = false;
            ObneroButtonControl_On.Active = true;
        }
    }
}
