/*
 * Lets the user pick one of four fire-protection system categories and shows the matching editor
 * panel on the right. The four selectable picture controls are the only record of the current
 * choice: the ObneroSystemType property derives its value from whichever one is selected. Each
 * category method marks its control as selected, empties FlowLayoutPanel_Systems and adds a
 * freshly built panel that shares the form's Translator and system manager. User actions raised by
 * that panel are passed on through UserActionRequested. Three insert action types also close the
 * form with DialogResult.OK.
 */
using Melbetia.Core.Obnero;
using Melbetia.Translator;
using Melbetia.Windows.Obnero;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Melbetia.Windows.Forms.Obnero
{
    public class ObneroSystemForm : Form
    {
        /// <summary>
        /// Set only by the two-argument constructor and handed unchanged to every system panel the
        /// form builds.
        /// </summary>
        private ObneroSystemManager obneroSystemManager;
        private PictureBox PictureBox_Top;
        private PictureBox PictureBox_Email;
        private Panel Panel_Bottom;
        private PictureBox PictureBox_Logo;
        private SelectablePictureControl SelectablePictureControl_Compartmentation;
        private SelectablePictureControl SelectablePictureControl_FireStopping;
        private SelectablePictureControl SelectablePictureControl_SmokeExtractionAndVentilation;
        private SelectablePictureControl SelectablePictureControl_StructuralProtection;
        /// <summary>
        /// Holds at most one system panel at a time, because each builder clears it before adding
        /// its own control.
        /// </summary>
        private FlowLayoutPanel FlowLayoutPanel_Systems;
        /// <summary>
        /// Holds the four category selectors in a top-down column.
        /// </summary>
        private FlowLayoutPanel FlowLayoutPanel_Main;
        private PictureBox PictureBox_ExtendedTop;

        /// <summary>
        /// Re-raised from the hosted system panel with this form as the sender.
        /// </summary>
        public event UserActionRequestedEventHandler UserActionRequested;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// This constructor leaves obneroSystemManager null, and every panel built here receives
        /// that null.
        /// </summary>
        public ObneroSystemForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The manager is stored before InitializeComponent so it is ready for any panel built
        /// later.
        /// </summary>
        public ObneroSystemForm(ObneroSystemManager obneroSystemManager, ObneroSystemType obneroSystemType)
        {
            this.obneroSystemManager = obneroSystemManager;

            InitializeComponent();

            // Must come after InitializeComponent, because the setter reads the selector fields,
            // which are null until then. This only marks the selector; the matching panel is built
            // later, in the Shown handler.
            ObneroSystemType = obneroSystemType;
        }

        private void ObneroSystemForm_Load(object sender, EventArgs e)
        {
            // A null Translator skips the removal, so all four selectors stay visible. The removed
            // controls still sit in the list that the ObneroSystemType getter searches.
            if (Translator?.GetLanguage() == Language.German)
            {
                FlowLayoutPanel_Main.Controls.Remove(SelectablePictureControl_FireStopping);
                FlowLayoutPanel_Main.Controls.Remove(SelectablePictureControl_Compartmentation);
            }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // This extended window style makes Windows paint the form and all its child
                // controls bottom-to-top with double buffering, which cuts flicker when the panels
                // are swapped.
                cp.ExStyle |= 0x02000000; // WS_EX_COMPOSITED
                return cp;
            }
        }

        public Translator.Translator Translator { get; set; }

        public ObneroSystemType ObneroSystemType
        {
            get
            {
                // The getter scans the list in Compartmentation, FireStopping,
                // SmokeExtractionAndVentilation, StructuralProtection order and uses the first
                // selected control. If none is selected, it gives Undefined.
                SelectablePictureControl selectablePictureControl = GetSelectedSelectablePictureControl();
                if (selectablePictureControl == null)
                    return ObneroSystemType.Undefined;

                return GetObneroSystemType(selectablePictureControl);
            }
            set
            {
                List<SelectablePictureControl> selectablePictureControls = GetSelectablePictureControls();

                // A type with no selector, such as Undefined or Boards, gives null here. In that
                // case the ForEach below clears all four selectors.
                SelectablePictureControl selectablePictureControl = GetSelectablePictureControl(value);
                if (selectablePictureControl != null)
                {
                    selectablePictureControl.Selected = true;
                    
                    // The chosen control is taken out of the list so that the ForEach below turns
                    // off only the other three.
                    selectablePictureControls.Remove(selectablePictureControl);
                }

                selectablePictureControls.ForEach(x => x.Selected = false);
            }
        }

        private List<SelectablePictureControl> GetSelectablePictureControls()
        {
            return new List<SelectablePictureControl>
            {
                SelectablePictureControl_Compartmentation,
                SelectablePictureControl_FireStopping,
                SelectablePictureControl_SmokeExtractionAndVentilation,
                SelectablePictureControl_StructuralProtection,
            };
        }

        private SelectablePictureControl GetSelectablePictureControl(ObneroSystemType obneroSystemType)
        {
            switch (obneroSystemType)
            {
                case ObneroSystemType.Compartmentation:
                    return SelectablePictureControl_Compartmentation;
                case ObneroSystemType.FireStopping:
                    return SelectablePictureControl_FireStopping;
                case ObneroSystemType.SmokeExtractionAndVentilation:
                    return SelectablePictureControl_SmokeExtractionAndVentilation;
                case ObneroSystemType.StructuralProtection:
                    return SelectablePictureControl_StructuralProtection;
                default:
                    return null;
            }
        }

        private SelectablePictureControl GetSelectedSelectablePictureControl()
        {
            // Find returns null when none of the four is selected.
            return GetSelectablePictureControls().Find(x => x.Selected);
        }

        private ObneroSystemType GetObneroSystemType(SelectablePictureControl selectablePictureControl)
        {
            if (selectablePictureControl == null)
                return ObneroSystemType.Undefined;

            // The lookup is reversed by trying each enum value and comparing control references.
            // Each selector maps to exactly one case, so the first match is its type.
            foreach(ObneroSystemType obneroSystemType in Enum.GetValues(typeof(ObneroSystemType)))
            {
                if (selectablePictureControl == GetSelectablePictureControl(obneroSystemType))
                    return obneroSystemType;
            }

            return ObneroSystemType.Undefined;
        }

        private void SelectablePictureControl_Boards_Click(object sender, EventArgs e)
        {
            // Boards matches no selector, so setting it turns all four selectors off.
            ObneroSystemType = ObneroSystemType.Boards;
            AddSystems();
        }

        private void SelectablePictureControl_Compartmentation_Click(object sender, EventArgs e)
        {
            Compartmentation();
        }

        private void SelectablePictureControl_FireStopping_Click(object sender, EventArgs e)
        {
            FireStopping();
        }

        private void SelectablePictureControl_StructuralProtection_Click(object sender, EventArgs e)
        {
            StructuralProtection();
        }

        private void SelectablePictureControl_SmokeExtractionAndVentilation_Click(object sender, EventArgs e)
        {
            SmokeExtractionAndVentilation();
        }

        private void FireStopping()
        {
            ObneroSystemType = ObneroSystemType.FireStopping;

            FlowLayoutPanel_Systems.Controls.Clear();

            // The panel is made 10 pixels smaller in each direction than its host. With the
            // designer size of 1192x684, that gives 1182x674.
            ObneroFireStoppingSystemControl obneroControl = new ObneroFireStoppingSystemControl(obneroSystemManager)
            {
                Size = new System.Drawing.Size(FlowLayoutPanel_Systems.Size.Width - 10, FlowLayoutPanel_Systems.Size.Height - 10),
            };

            // The Translator is set before TranslateControl runs, so the panel has it during
            // translation.
            obneroControl.Translator = Translator;
            Melbetia.Translator.Query.TranslateControl(Translator, obneroControl);

            // Without this subscription, actions from the panel would neither reach this form's
            // listeners nor close the form.
            obneroControl.UserActionRequested += ObneroControl_UserActionRequested;

            FlowLayoutPanel_Systems.Controls.Add(obneroControl);
        }

        private void StructuralProtection()
        {
            ObneroSystemType = ObneroSystemType.StructuralProtection;

            FlowLayoutPanel_Systems.Controls.Clear();

            // This panel is made 150 pixels narrower than its host instead of 10. At the designer
            // size, that gives 1042x674.
            SelectStructuralProtectionControl obneroControl = new SelectStructuralProtectionControl(obneroSystemManager)
            {
                Size = new System.Drawing.Size(FlowLayoutPanel_Systems.Size.Width - 150, FlowLayoutPanel_Systems.Size.Height - 10),
            };
            obneroControl.Translator = Translator;
            Melbetia.Translator.Query.TranslateControl(Translator, obneroControl);

            obneroControl.UserActionRequested += ObneroControl_UserActionRequested;

            FlowLayoutPanel_Systems.Controls.Add(obneroControl);
        }

        private void SmokeExtractionAndVentilation()
        {
            ObneroSystemType = ObneroSystemType.SmokeExtractionAndVentilation;

            FlowLayoutPanel_Systems.Controls.Clear();

            // This panel also receives the Translator through its constructor, in addition to the
            // property assignment below.
            ObneroSmokeExtractionAndVentilationControl obneroControl = new ObneroSmokeExtractionAndVentilationControl(Translator, obneroSystemManager)
            {
                Size = new System.Drawing.Size(FlowLayoutPanel_Systems.Size.Width - 10, FlowLayoutPanel_Systems.Size.Height - 10),
            };
            obneroControl.Translator = Translator;
            Melbetia.Translator.Query.TranslateControl(Translator, obneroControl);

            obneroControl.UserActionRequested += ObneroControl_UserActionRequested;

            FlowLayoutPanel_Systems.Controls.Add(obneroControl);
        }

        private void Compartmentation()
        {
            ObneroSystemType = ObneroSystemType.Compartmentation;

            FlowLayoutPanel_Systems.Controls.Clear();

            LoadObneroCompartmentationSystemControl obneroControl = new LoadObneroCompartmentationSystemControl(obneroSystemManager)
            {
                Size = new System.Drawing.Size(FlowLayoutPanel_Systems.Size.Width - 10, FlowLayoutPanel_Systems.Size.Height - 10),
            };
            obneroControl.Translator = Translator;
            Melbetia.Translator.Query.TranslateControl(Translator, obneroControl);

            obneroControl.UserActionRequested += ObneroControl_UserActionRequested;

            FlowLayoutPanel_Systems.Controls.Add(obneroControl);
        }

        private void AddSystems()
        {
            ObneroSystemType obneroSystemType = ObneroSystemType;

            // Leaves the systems area empty without building a replacement panel.
            FlowLayoutPanel_Systems.Controls.Clear();
        }

        private void ObneroControl_UserActionRequested(object sender, UserActionRequestedEventArgs e)
        {
            // Listeners are notified first, while the form is still open, so they run before any
            // Close below.
            UserActionRequested?.Invoke(this, e);

            // Only these three insert actions end the dialog. Any other action, including those
            // from the smoke extraction panel, leaves the form open.
            if (e.UserInterfaceAction is InsertObneroFireStoppingSystemInstancesAction
                || e.UserInterfaceAction is InsertObneroStructuralProtectionInstancesAction
                || e.UserInterfaceAction is InsertObneroCompartmentationInstancesAction)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void ObneroSystemForm_Shown(object sender, EventArgs e)
        {
            // Builds the panel for the type preselected through the constructor. Undefined, or any
            // value without a case here, leaves the systems area empty.
            switch (ObneroSystemType)
            {
                case ObneroSystemType.FireStopping:
                    FireStopping();
                    break;
                case ObneroSystemType.SmokeExtractionAndVentilation:
                    SmokeExtractionAndVentilation();
                    break;
                case ObneroSystemType.StructuralProtection:
                    StructuralProtection();
                    break;
                case ObneroSystemType.Compartmentation:
                    Compartmentation();
                    break;
            }
        }

        private void PictureBox_Email_Click(object sender, EventArgs e)
        {
            // The contact form is shown modally, owned by this form, and is disposed by the using
            // block when it closes.
            using (ContactForm contactForm = new ContactForm())
            {
                Melbetia.Translator.Query.TranslateControl(Translator, contactForm);
                if (contactForm.ShowDialog(this) == DialogResult.OK)
                {

                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components is only disposed when it exists and when Dispose was called from code
            // rather than from the finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed 1422x853 layout. The four selectors are 160x140, each with a 10-pixel
        /// margin, inside a panel with 10-pixel padding, so they stack at y = 20, 180, 340 and 500
        /// (140 + 10 + 10 between them). The panel with the selectors is added to the form before
        /// the header and footer images, so it sits on top of them in z-order.
        /// </summary>
        private void InitializeComponent()
        {
            this.PictureBox_Logo = new System.Windows.Forms.PictureBox();
            this.PictureBox_Top = new System.Windows.Forms.PictureBox();
            this.Panel_Bottom = new System.Windows.Forms.Panel();
            this.PictureBox_Email = new System.Windows.Forms.PictureBox();
            this.FlowLayoutPanel_Systems = new System.Windows.Forms.FlowLayoutPanel();
            this.FlowLayoutPanel_Main = new System.Windows.Forms.FlowLayoutPanel();
            this.SelectablePictureControl_SmokeExtractionAndVentilation = new Melbetia.Windows.SelectablePictureControl();
            this.SelectablePictureControl_FireStopping = new Melbetia.Windows.SelectablePictureControl();
            this.SelectablePictureControl_Compartmentation = new Melbetia.Windows.SelectablePictureControl();
            this.SelectablePictureControl_StructuralProtection = new Melbetia.Windows.SelectablePictureControl();
            this.PictureBox_ExtendedTop = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox_Logo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox_Top)).BeginInit();
            this.Panel_Bottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox_Email)).BeginInit();
            this.FlowLayoutPanel_Main.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox_ExtendedTop)).BeginInit();
            this.SuspendLayout();
            // 
            // PictureBox_Logo
            // 
            this.PictureBox_Logo.Image = global::Melbetia.Windows.Obnero.Properties.Resources.logo_Obnero;
            this.PictureBox_Logo.Location = new System.Drawing.Point(14, 42);
            this.PictureBox_Logo.Name = "PictureBox_Logo";
            this.PictureBox_Logo.Size = new System.Drawing.Size(198, 65);
            this.PictureBox_Logo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.PictureBox_Logo.TabIndex = 5;
            this.PictureBox_Logo.TabStop = false;
            // 
            // PictureBox_Top
            // 
            this.PictureBox_Top.BackColor = System.Drawing.Color.Transparent;
            this.PictureBox_Top.Image = global::Melbetia.Windows.Obnero.Properties.Resources.okno_startowe_belka_gorna;
            this.PictureBox_Top.Location = new System.Drawing.Point(145, 0);
            this.PictureBox_Top.Name = "PictureBox_Top";
            this.PictureBox_Top.Size = new System.Drawing.Size(1281, 89);
            this.PictureBox_Top.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PictureBox_Top.TabIndex = 0;
            this.PictureBox_Top.TabStop = false;
            // 
            // Panel_Bottom
            // 
            this.Panel_Bottom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.Panel_Bottom.BackColor = System.Drawing.Color.Transparent;
            this.Panel_Bottom.BackgroundImage = global::Melbetia.Windows.Obnero.Properties.Resources.okno_startowe_belka_dolna;
            this.Panel_Bottom.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.Panel_Bottom.Controls.Add(this.PictureBox_Email);
            this.Panel_Bottom.Location = new System.Drawing.Point(0, 785);
            this.Panel_Bottom.Name = "Panel_Bottom";
            this.Panel_Bottom.Size = new System.Drawing.Size(1426, 98);
            this.Panel_Bottom.TabIndex = 3;
            // 
            // PictureBox_Email
            // 
            this.PictureBox_Email.BackColor = System.Drawing.Color.Transparent;
            this.PictureBox_Email.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PictureBox_Email.Image = global::Melbetia.Windows.Obnero.Properties.Resources.ikonka_email1;
            this.PictureBox_Email.Location = new System.Drawing.Point(1306, 0);
            this.PictureBox_Email.Name = "PictureBox_Email";
            this.PictureBox_Email.Size = new System.Drawing.Size(58, 58);
            this.PictureBox_Email.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.PictureBox_Email.TabIndex = 2;
            this.PictureBox_Email.TabStop = false;
            this.PictureBox_Email.Click += new System.EventHandler(this.PictureBox_Email_Click);
            // 
            // FlowLayoutPanel_Systems
            // 
            this.FlowLayoutPanel_Systems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.FlowLayoutPanel_Systems.AutoScroll = true;
            this.FlowLayoutPanel_Systems.Location = new System.Drawing.Point(218, 95);
            this.FlowLayoutPanel_Systems.Name = "FlowLayoutPanel_Systems";
            this.FlowLayoutPanel_Systems.Size = new System.Drawing.Size(1192, 684);
            this.FlowLayoutPanel_Systems.TabIndex = 12;
            // 
            // FlowLayoutPanel_Main
            // 
            this.FlowLayoutPanel_Main.Controls.Add(this.SelectablePictureControl_SmokeExtractionAndVentilation);
            this.FlowLayoutPanel_Main.Controls.Add(this.SelectablePictureControl_FireStopping);
            this.FlowLayoutPanel_Main.Controls.Add(this.SelectablePictureControl_Compartmentation);
            this.FlowLayoutPanel_Main.Controls.Add(this.SelectablePictureControl_StructuralProtection);
            this.FlowLayoutPanel_Main.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.FlowLayoutPanel_Main.Location = new System.Drawing.Point(14, 113);
            this.FlowLayoutPanel_Main.Name = "FlowLayoutPanel_Main";
            this.FlowLayoutPanel_Main.Padding = new System.Windows.Forms.Padding(10);
            this.FlowLayoutPanel_Main.Size = new System.Drawing.Size(198, 666);
            this.FlowLayoutPanel_Main.TabIndex = 13;
            // 
            // SelectablePictureControl_SmokeExtractionAndVentilation
            // 
            this.SelectablePictureControl_SmokeExtractionAndVentilation.BackColor = System.Drawing.Color.White;
            this.SelectablePictureControl_SmokeExtractionAndVentilation.BackColor_1 = System.Drawing.Color.White;
            this.SelectablePictureControl_SmokeExtractionAndVentilation.BackColor_2 = System.Drawing.Color.FromArgb(34, 36, 105);
            this.SelectablePictureControl_SmokeExtractionAndVentilation.Cursor = System.Windows.Forms.Cursors.Hand;
            this.SelectablePictureControl_SmokeExtractionAndVentilation.Image_1 = global::Melbetia.Windows.Obnero.Properties.Resources.kanaly_wentylacyjne_ikonka_niebieska;
            this.SelectablePictureControl_SmokeExtractionAndVentilation.Image_2 = global::Melbetia.Windows.Obnero.Properties.Resources.kanaly_wentylacyjne_ikonka_biala;
            this.SelectablePictureControl_SmokeExtractionAndVentilation.ImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.SelectablePictureControl_SmokeExtractionAndVentilation.Location = new System.Drawing.Point(20, 20);
            this.SelectablePictureControl_SmokeExtractionAndVentilation.Margin = new System.Windows.Forms.Padding(10);
            this.SelectablePictureControl_SmokeExtractionAndVentilation.Name = "SelectablePictureControl_SmokeExtractionAndVentilation";
            this.SelectablePictureControl_SmokeExtractionAndVentilation.Selected = false;
            this.SelectablePictureControl_SmokeExtractionAndVentilation.Size = new System.Drawing.Size(160, 140);
            this.SelectablePictureControl_SmokeExtractionAndVentilation.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.SelectablePictureControl_SmokeExtractionAndVentilation.TabIndex = 11;
            this.SelectablePictureControl_SmokeExtractionAndVentilation.Click += new System.EventHandler(this.SelectablePictureControl_SmokeExtractionAndVentilation_Click);
            // 
            // SelectablePictureControl_FireStopping
            // 
            this.SelectablePictureControl_FireStopping.BackColor = System.Drawing.Color.White;
            this.SelectablePictureControl_FireStopping.BackColor_1 = System.Drawing.Color.White;
            this.SelectablePictureControl_FireStopping.BackColor_2 = System.Drawing.Color.FromArgb(34, 36, 105);
            this.SelectablePictureControl_FireStopping.Cursor = System.Windows.Forms.Cursors.Hand;
            this.SelectablePictureControl_FireStopping.Image_1 = global::Melbetia.Windows.Obnero.Properties.Resources.zabezpieczenie_przejsc_instalacyjnych_ikonka_niebieska;
            this.SelectablePictureControl_FireStopping.Image_2 = global::Melbetia.Windows.Obnero.Properties.Resources.zabezpieczenie_przejsc_instalacyjnych_ikonka_biala;
            this.SelectablePictureControl_FireStopping.ImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.SelectablePictureControl_FireStopping.Location = new System.Drawing.Point(20, 180);
            this.SelectablePictureControl_FireStopping.Margin = new System.Windows.Forms.Padding(10);
            this.SelectablePictureControl_FireStopping.Name = "SelectablePictureControl_FireStopping";
            this.SelectablePictureControl_FireStopping.Selected = false;
            this.SelectablePictureControl_FireStopping.Size = new System.Drawing.Size(160, 140);
            this.SelectablePictureControl_FireStopping.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.SelectablePictureControl_FireStopping.TabIndex = 9;
            this.SelectablePictureControl_FireStopping.Click += new System.EventHandler(this.SelectablePictureControl_FireStopping_Click);
            // 
            // SelectablePictureControl_Compartmentation
            // 
            this.SelectablePictureControl_Compartmentation.BackColor = System.Drawing.Color.White;
            this.SelectablePictureControl_Compartmentation.BackColor_1 = System.Drawing.Color.White;
            this.SelectablePictureControl_Compartmentation.BackColor_2 = System.Drawing.Color.FromArgb(34, 36, 105);
            this.SelectablePictureControl_Compartmentation.Cursor = System.Windows.Forms.Cursors.Hand;
            this.SelectablePictureControl_Compartmentation.Image_1 = global::Melbetia.Windows.Obnero.Properties.Resources.zabezpieczenie_przegrod_budowlanych_ikonka_niebieska;
            this.SelectablePictureControl_Compartmentation.Image_2 = global::Melbetia.Windows.Obnero.Properties.Resources.zabezpieczenie_przegrod_budowlanych_ikonka_biala;
            this.SelectablePictureControl_Compartmentation.ImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.SelectablePictureControl_Compartmentation.Location = new System.Drawing.Point(20, 340);
            this.SelectablePictureControl_Compartmentation.Margin = new System.Windows.Forms.Padding(10);
            this.SelectablePictureControl_Compartmentation.Name = "SelectablePictureControl_Compartmentation";
            this.SelectablePictureControl_Compartmentation.Selected = false;
            this.SelectablePictureControl_Compartmentation.Size = new System.Drawing.Size(160, 140);
            this.SelectablePictureControl_Compartmentation.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.SelectablePictureControl_Compartmentation.TabIndex = 8;
            this.SelectablePictureControl_Compartmentation.Click += new System.EventHandler(this.SelectablePictureControl_Compartmentation_Click);
            // 
            // SelectablePictureControl_StructuralProtection
            // 
            this.SelectablePictureControl_StructuralProtection.BackColor = System.Drawing.Color.White;
            this.SelectablePictureControl_StructuralProtection.BackColor_1 = System.Drawing.Color.White;
            this.SelectablePictureControl_StructuralProtection.BackColor_2 = System.Drawing.Color.FromArgb(34, 36, 105);
            this.SelectablePictureControl_StructuralProtection.Cursor = System.Windows.Forms.Cursors.Hand;
            this.SelectablePictureControl_StructuralProtection.Image_1 = global::Melbetia.Windows.Obnero.Properties.Resources.zabezpieczenie_konstrukcji_ikonka_niebieska;
            this.SelectablePictureControl_StructuralProtection.Image_2 = global::Melbetia.Windows.Obnero.Properties.Resources.zabezpieczenie_konstrukcji_ikonka_biala;
            this.SelectablePictureControl_StructuralProtection.ImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.SelectablePictureControl_StructuralProtection.Location = new System.Drawing.Point(20, 500);
            this.SelectablePictureControl_StructuralProtection.Margin = new System.Windows.Forms.Padding(10);
            this.SelectablePictureControl_StructuralProtection.Name = "SelectablePictureControl_StructuralProtection";
            this.SelectablePictureControl_StructuralProtection.Selected = false;
            this.SelectablePictureControl_StructuralProtection.Size = new System.Drawing.Size(160, 140);
            this.SelectablePictureControl_StructuralProtection.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.SelectablePictureControl_StructuralProtection.TabIndex = 10;
            this.SelectablePictureControl_StructuralProtection.Click += new System.EventHandler(this.SelectablePictureControl_StructuralProtection_Click);
            // 
            // PictureBox_ExtendedTop
            // 
            this.PictureBox_ExtendedTop.BackColor = System.Drawing.Color.Transparent;
            this.PictureBox_ExtendedTop.Image = global::Melbetia.Windows.Obnero.Properties.Resources.okno_startowe_belka_gorna;
            this.PictureBox_ExtendedTop.Location = new System.Drawing.Point(0, 0);
            this.PictureBox_ExtendedTop.Name = "PictureBox_ExtendedTop";
            this.PictureBox_ExtendedTop.Size = new System.Drawing.Size(1281, 89);
            this.PictureBox_ExtendedTop.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PictureBox_ExtendedTop.TabIndex = 14;
            this.PictureBox_ExtendedTop.TabStop = false;
            // 
            // ObneroSystemForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1422, 853);
            this.Controls.Add(this.FlowLayoutPanel_Main);
            this.Controls.Add(this.PictureBox_Logo);
            this.Controls.Add(this.PictureBox_Top);
            this.Controls.Add(this.Panel_Bottom);
            this.Controls.Add(this.FlowLayoutPanel_Systems);
            this.Controls.Add(this.PictureBox_ExtendedTop);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ObneroSystemForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SYSTEMY OBNERO";
            this.Load += new System.EventHandler(this.ObneroSystemForm_Load);
            this.Shown += new System.EventHandler(this.ObneroSystemForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox_Logo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox_Top)).EndInit();
            this.Panel_Bottom.ResumeLayout(false);
            this.Panel_Bottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox_Email)).EndInit();
            this.FlowLayoutPanel_Main.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox_ExtendedTop)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
