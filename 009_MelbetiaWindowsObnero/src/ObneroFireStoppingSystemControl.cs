/*
 * A four-button switcher: each button clears the flow panel and fills it with a new child control
 * built on the shared system manager, then hands that child the translator and translates it. The
 * button for the child being shown is set inactive, so it keeps its highlighted colors while the
 * other three return to normal. Each child's UserActionRequested is re-raised by this control with
 * itself as sender, so a parent subscribes once here. On load the single-selection view is shown.
 */
using Melbetia.Core.Obnero;
using Melbetia.Translator;
using Melbetia.Windows;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Melbetia.Windows.Obnero
{
    public class ObneroFireStoppingSystemControl : UserControl
    {
        /// <summary>
        /// This is passed to every child control created here; the parameterless constructor leaves
        /// it null.
        /// </summary>
        private ObneroSystemManager obneroSystemManager;
        private ObneroButtonControl ObneroButtonControl_Single;
        private ObneroButtonControl ObneroButtonControl_Multiple;
        private ObneroButtonControl ObneroButtonControl_Load;
        private FlowLayoutPanel FlowLayoutPanel_Main;
        private ObneroButtonControl ObneroButtonControl_Dilatation;
        private System.ComponentModel.IContainer components = null;
        
        public event UserActionRequestedEventHandler? UserActionRequested;

        public Translator.Translator? Translator { get; set; }

        public ObneroFireStoppingSystemControl()
        {
            InitializeComponent();
        }

        public ObneroFireStoppingSystemControl(ObneroSystemManager obneroSystemManager)
        {
            this.obneroSystemManager = obneroSystemManager;

            InitializeComponent();
        }

        /// <summary>
        /// Click handlers are attached here rather than in InitializeComponent, so the buttons
        /// start responding only once the control has loaded.
        /// </summary>
        private void ObneroFireStoppingSystemControl_Load(object? sender, EventArgs e)
        {
            ObneroButtonControl_Single.Click += ObneroButtonControl_Single_Click;
            ObneroButtonControl_Multiple.Click += ObneroButtonControl_Multiple_Click;
            ObneroButtonControl_Load.Click += ObneroButtonControl_Load_Click;
            ObneroButtonControl_Dilatation.Click += ObneroButtonControl_Dilatation_Click;

            // false selects the single view, which is the initial screen.
            SelectObneroFireStoppingSystem(false);
        }

        private void ObneroButtonControl_Dilatation_Click(object? sender, EventArgs e)
        {
            // Clearing first keeps the panel showing only one child at a time.
            FlowLayoutPanel_Main.Controls.Clear();

            LoadObneroDilatationSystemControl multipleLoad = new LoadObneroDilatationSystemControl(obneroSystemManager);
            multipleLoad.Translator = Translator;
            Translator.TranslateControl(multipleLoad);

            FlowLayoutPanel_Main.Controls.Add(multipleLoad);
            // The size is set once, 10 px smaller than the panel in each direction (871 x 519
            // gives 861 x 509). It does not follow later resizes of the anchored panel.
            multipleLoad.Size = new Size(FlowLayoutPanel_Main.Width - 10, FlowLayoutPanel_Main.Height - 10);
            multipleLoad.UserActionRequested += ObneroFireStoppingSystemControl_Single_UserActionRequested;

            ObneroButtonControl_Single.Active = true;
            ObneroButtonControl_Multiple.Active = true;
            // Only the clicked button is inactive, which marks it as the current view.
            ObneroButtonControl_Dilatation.Active = false;
            ObneroButtonControl_Load.Active = true;
        }

        private void ObneroButtonControl_Load_Click(object? sender, EventArgs e)
        {
            FlowLayoutPanel_Main.Controls.Clear();

            LoadObneroFireStoppingSystemControl multipleLoad = new LoadObneroFireStoppingSystemControl(obneroSystemManager);
            multipleLoad.Translator = Translator;
            Translator.TranslateControl(multipleLoad);

            FlowLayoutPanel_Main.Controls.Add(multipleLoad);
            multipleLoad.Size = new Size(FlowLayoutPanel_Main.Width - 10, FlowLayoutPanel_Main.Height - 10);
            multipleLoad.UserActionRequested += ObneroFireStoppingSystemControl_Single_UserActionRequested;

            ObneroButtonControl_Single.Active = true;
            ObneroButtonControl_Multiple.Active = true;
            ObneroButtonControl_Dilatation.Active = true;
            // The Load button is the one shown as selected here.
            ObneroButtonControl_Load.Active = false;
        }

        private void ObneroButtonControl_Multiple_Click(object? sender, EventArgs e)
        {
            SelectObneroFireStoppingSystem(true);
        }

        private void ObneroButtonControl_Single_Click(object? sender, EventArgs e)
        {
            SelectObneroFireStoppingSystem(false);
        }

        private void SelectObneroFireStoppingSystem(bool multiple)
        {
            FlowLayoutPanel_Main.Controls.Clear();

            SelectObneroFireStoppingSystemControl single = new SelectObneroFireStoppingSystemControl(obneroSystemManager, multiple);
            single.Translator = Translator;
            Translator.TranslateControl(single);

            FlowLayoutPanel_Main.Controls.Add(single);
            single.Size = new Size(FlowLayoutPanel_Main.Width - 10, FlowLayoutPanel_Main.Height - 10);
            single.UserActionRequested += ObneroFireStoppingSystemControl_Single_UserActionRequested;

            // The chosen mode is shown as inactive: multiple = false makes Single inactive and
            // Multiple active, and true does the reverse.
            ObneroButtonControl_Single.Active = multiple;
            ObneroButtonControl_Multiple.Active = !multiple;
            ObneroButtonControl_Load.Active = true;
            ObneroButtonControl_Dilatation.Active = true;
        }

        private void ObneroFireStoppingSystemControl_Single_UserActionRequested(object? sender, UserActionRequestedEventArgs e)
        {
            // The child is replaced by this control as sender; the event args pass through
            // unchanged.
            UserActionRequested?.Invoke(this, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ObneroButtonControl_Load = new ObneroButtonControl();
            ObneroButtonControl_Multiple = new ObneroButtonControl();
            ObneroButtonControl_Single = new ObneroButtonControl();
            FlowLayoutPanel_Main = new FlowLayoutPanel();
            ObneroButtonControl_Dilatation = new ObneroButtonControl();
            SuspendLayout();
            // 
            // ObneroButtonControl_Load
            // 
            ObneroButtonControl_Load.Active = true;
            ObneroButtonControl_Load.BackColor = Color.FromArgb(182, 221, 244);
            ObneroButtonControl_Load.BackColor_1 = Color.FromArgb(182, 221, 244);
            ObneroButtonControl_Load.BackColor_2 = Color.FromArgb(34, 36, 105);
            ObneroButtonControl_Load.Cursor = Cursors.Hand;
            ObneroButtonControl_Load.Description = "Wczytaj rodzinę przejścia";
            ObneroButtonControl_Load.Font = new Font("Segoe UI", 7.2F, FontStyle.Regular, GraphicsUnit.Point, 238);
            ObneroButtonControl_Load.FontColor_1 = Color.FromArgb(72, 162, 230);
            ObneroButtonControl_Load.FontColor_2 = Color.White;
            ObneroButtonControl_Load.ForeColor = Color.FromArgb(72, 162, 230);
            ObneroButtonControl_Load.Location = new Point(415, 3);
            ObneroButtonControl_Load.Name = "ObneroButtonControl_Load";
            ObneroButtonControl_Load.Size = new Size(200, 45);
            ObneroButtonControl_Load.TabIndex = 3;
            // 
            // ObneroButtonControl_Multiple
            // 
            ObneroButtonControl_Multiple.Active = true;
            ObneroButtonControl_Multiple.BackColor = Color.FromArgb(182, 221, 244);
            ObneroButtonControl_Multiple.BackColor_1 = Color.FromArgb(182, 221, 244);
            ObneroButtonControl_Multiple.BackColor_2 = Color.FromArgb(34, 36, 105);
            ObneroButtonControl_Multiple.Cursor = Cursors.Hand;
            ObneroButtonControl_Multiple.Description = "Dobierz przejścia kombinowane";
            ObneroButtonControl_Multiple.Font = new Font("Segoe UI", 7.2F, FontStyle.Regular, GraphicsUnit.Point, 238);
            ObneroButtonControl_Multiple.FontColor_1 = Color.FromArgb(72, 162, 230);
            ObneroButtonControl_Multiple.FontColor_2 = Color.White;
            ObneroButtonControl_Multiple.ForeColor = Color.FromArgb(72, 162, 230);
            ObneroButtonControl_Multiple.Location = new Point(209, 3);
            ObneroButtonControl_Multiple.Name = "ObneroButtonControl_Multiple";
            ObneroButtonControl_Multiple.Size = new Size(200, 45);
            ObneroButtonControl_Multiple.TabIndex = 2;
            // 
            // ObneroButtonControl_Single
            // 
            ObneroButtonControl_Single.Active = true;
            ObneroButtonControl_Single.BackColor = Color.FromArgb(182, 221, 244);
            ObneroButtonControl_Single.BackColor_1 = Color.FromArgb(182, 221, 244);
            ObneroButtonControl_Single.BackColor_2 = Color.FromArgb(34, 36, 105);
            ObneroButtonControl_Single.Cursor = Cursors.Hand;
            ObneroButtonControl_Single.Description = "Dobierz przejście pojedyncze";
            ObneroButtonControl_Single.Font = new Font("Segoe UI", 7.2F, FontStyle.Regular, GraphicsUnit.Point, 238);
            ObneroButtonControl_Single.FontColor_1 = Color.FromArgb(72, 162, 230);
            ObneroButtonControl_Single.FontColor_2 = Color.White;
            ObneroButtonControl_Single.ForeColor = Color.FromArgb(72, 162, 230);
            ObneroButtonControl_Single.Location = new Point(3, 3);
            ObneroButtonControl_Single.Name = "ObneroButtonControl_Single";
            ObneroButtonControl_Single.Size = new Size(200, 45);
            ObneroButtonControl_Single.TabIndex = 1;
            // 
            // FlowLayoutPanel_Main
            // 
            FlowLayoutPanel_Main.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            FlowLayoutPanel_Main.Location = new Point(3, 54);
            FlowLayoutPanel_Main.Name = "FlowLayoutPanel_Main";
            FlowLayoutPanel_Main.Size = new Size(871, 519);
            FlowLayoutPanel_Main.TabIndex = 4;
            // 
            // ObneroButtonControl_Dilatation
            // 
            ObneroButtonControl_Dilatation.Active = true;
            ObneroButtonControl_Dilatation.BackColor = Color.FromArgb(182, 221, 244);
            ObneroButtonControl_Dilatation.BackColor_1 = Color.FromArgb(182, 221, 244);
            ObneroButtonControl_Dilatation.BackColor_2 = Color.FromArgb(34, 36, 105);
            ObneroButtonControl_Dilatation.Cursor = Cursors.Hand;
            ObneroButtonControl_Dilatation.Description = "Wczytaj zabezpieczenie dylatacji";
            ObneroButtonControl_Dilatation.Font = new Font("Segoe UI", 7.2F, FontStyle.Regular, GraphicsUnit.Point, 238);
            ObneroButtonControl_Dilatation.FontColor_1 = Color.FromArgb(72, 162, 230);
            ObneroButtonControl_Dilatation.FontColor_2 = Color.White;
            ObneroButtonControl_Dilatation.ForeColor = Color.FromArgb(72, 162, 230);
            ObneroButtonControl_Dilatation.Location = new Point(621, 3);
            ObneroButtonControl_Dilatation.Name = "ObneroButtonControl_Dilatation";
            ObneroButtonControl_Dilatation.Size = new Size(200, 45);
            ObneroButtonControl_Dilatation.TabIndex = 5;
            // 
            // ObneroFireStoppingSystemControl
            // 
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.FromArgb(240, 250, 254);
            Controls.Add(ObneroButtonControl_Dilatation);
            Controls.Add(FlowLayoutPanel_Main);
            Controls.Add(ObneroButtonControl_Load);
            Controls.Add(ObneroButtonControl_Multiple);
            Controls.Add(ObneroButtonControl_Single);
            Name = "ObneroFireStoppingSystemControl";
            Size = new Size(877, 576);
            Load += ObneroFireStoppingSystemControl_Load;
            ResumeLayout(false);
        }
    }
}
