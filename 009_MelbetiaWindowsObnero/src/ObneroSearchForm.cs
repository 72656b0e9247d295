/*
 * Presents the choice of system types as picture buttons and returns the user's pick to the
 * caller. Clicking a button stores its ObneroSystemType and closes the form with DialogResult.OK,
 * so the caller should read the ObneroSystemType property only after ShowDialog returns OK. The
 * email icon opens a translated contact dialog on top of this form. On load the German language
 * hides two buttons and shrinks the window to match.
 */
using System;
using System.Windows.Forms;

using Melbetia.Core.Obnero;
using Melbetia.Translator;
using Melbetia.Windows.Forms;

namespace Melbetia.Windows.Obnero
{
    public partial class ObneroSearchForm : Form
    {
        protected override CreateParams CreateParams
        {
            get
            {
                // WS_EX_COMPOSITED makes Windows paint this form and all its child controls
                // double-buffered in one pass, which reduces flicker when the picture buttons
                // redraw.
                CreateParams createParams = base.CreateParams;
                createParams.ExStyle |= 0x02000000;  // WS_EX_COMPOSITED 
                return createParams;
            }
        }

        private ObneroSystemManager obneroSystemManager;
        private PictureBox PictureBox_Top;
        private PictureBox PictureBox_Email;
        private Panel Panel_Bottom;
        private PictureBox PictureBox_Logo;
        private ObneroPictureButtonControl ObneroPictureButtonControl_SmokeExtractionAndVentilation;
        private ObneroPictureButtonControl ObneroPictureButtonControl_FireStopping;
        private ObneroPictureButtonControl ObneroPictureButtonControl_Compartmentation;
        private ObneroPictureButtonControl ObneroPictureButtonControl_StructuralProtection;
        private FlowLayoutPanel FlowLayoutPanel_Main;

        public ObneroSearchForm(ObneroSystemManager obneroSystemManager)
        {
            this.obneroSystemManager = obneroSystemManager;

            InitializeComponent();
        }

        public Melbetia.Translator.Translator Translator { get; set; }

        private void ObneroPictureButtonControl_SmokeExtractionAndVentilation_Click(object sender, EventArgs e)
        {
            ShowProductForm(ObneroSystemType.SmokeExtractionAndVentilation);
        }

        private void ObneroPictureButtonControl_FireStopping_Click(object sender, EventArgs e)
        {
            ShowProductForm(ObneroSystemType.FireStopping);
        }

        private void ObneroPictureButtonControl_Compartmentation_Click(object sender, EventArgs e)
        {
            ShowProductForm(ObneroSystemType.Compartmentation);
        }

        private void ObneroPictureButtonControl_StructuralProtection_Click(object sender, EventArgs e)
        {
            ShowProductForm(ObneroSystemType.StructuralProtection);
        }

        private void ObneroPictureButtonControl_Boards_Click(object sender, EventArgs e)
        {
            ShowProductForm(ObneroSystemType.Boards);
        }

        /// <summary>
        /// Store the choice before setting DialogResult, because setting DialogResult on a modal
        /// form ends the dialog and the caller reads the property right after.
        /// </summary>
        private void ShowProductForm(ObneroSystemType obneroSystemType)
        {
            this.obneroSystemType = obneroSystemType;

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Stays Undefined if the form is closed in any other way, such as the title bar close
        /// button, which returns Cancel instead of OK.
        /// </summary>
        private ObneroSystemType obneroSystemType = ObneroSystemType.Undefined;
        public ObneroSystemType ObneroSystemType
        {
            get
            {
                return obneroSystemType;
            }
        }

        private void PictureBox_Email_Click(object sender, EventArgs e)
        {
            using (ContactForm contactForm = new ContactForm())
            {
                // Translate the contact form before ShowDialog so its texts already appear in the
                // current language.
                Melbetia.Translator.Query.TranslateControl(Translator, contactForm);
                DialogResult dialogResult = contactForm.ShowDialog(this);
                if(dialogResult == DialogResult.OK)
                {

                }

            }
        }

        private void ObneroSearchForm_Load(object sender, EventArgs e)
        {
            // When Translator is null, the null-conditional result does not equal German, so all
            // four buttons stay.
            if (Translator?.GetLanguage() == Language.German)
            {
                FlowLayoutPanel_Main.Controls.Remove(ObneroPictureButtonControl_FireStopping);
                FlowLayoutPanel_Main.Controls.Remove(ObneroPictureButtonControl_Compartmentation);
            }

            // The buttons are 580 wide with a 15 margin, so each takes 610 and two fit in a
            // 1222-wide row. Four buttons fill two rows; two fill one row, so the height shrinks
            // by one button height (300) to drop the empty row.
            if (FlowLayoutPanel_Main.Controls.Count < 3)
                Size = new System.Drawing.Size(Width, Height - ObneroPictureButtonControl_FireStopping.Height);
        }
    }
}
