/*
 * Shows one smoke-extraction and ventilation product as a card with a picture, a name label and
 * four clickable icons. A click on the load icon builds a LoadAction from the category, product
 * and duct type properties and raises UserActionRequested so the host can act on it; the result
 * comes back later through the action's own completion event. The website, performance-declaration
 * and certificate icons each open a link through the shell and do nothing when their link is
 * blank. The appearance properties pass straight through to the designer-built child controls, so
 * the designer or the host can set them after construction.
 */
using Melbetia.Core.Obnero;
using Melbetia.Windows.Obnero.Properties;
using SAM.Core.Windows;
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace Melbetia.Windows.Obnero
{
    public partial class LoadObneroSmokeExtractionAndVentilationControl : UserControl
    {
        /// <summary>
        /// The null-conditional raise means that a click with no subscriber raises nothing for the
        /// host.
        /// </summary>
        public event UserActionRequestedEventHandler UserActionRequested;

        public ObneroSmokeExtractionAndVentilationCategory ObneroSmokeExtractionAndVentilationCategory { get; set; }
        public ObneroSmokeExtractionAndVentilationProduct ObneroSmokeExtractionAndVentilationProduct { get; set; }
        public ObneroDuctType ObneroDuctType { get; set; }
        /// <summary>
        /// Both links stay null until the host assigns them, and a null or blank link makes the
        /// matching icon ignore clicks.
        /// </summary>
        public string PerformanceDeclarationLink { get; set; }
        public string CertificationLink { get; set; }
        public Translator.Translator Translator { get; set; }

        public LoadObneroSmokeExtractionAndVentilationControl()
        {
            // The defaults below set only plain properties, so the host can overwrite them at any
            // point before a click.
            InitializeComponent();

            ObneroSmokeExtractionAndVentilationCategory = ObneroSmokeExtractionAndVentilationCategory.WentylPozarowy;
            ObneroSmokeExtractionAndVentilationProduct = ObneroSmokeExtractionAndVentilationProduct.PROMATECT100;
            ObneroDuctType = ObneroDuctType.Square;
        }

        private void LoadObneroSmokeExtractionAndVentilationControl_Load(object sender, EventArgs e)
        {
        }

        private void HoverablePictureControl_Website_Click(object sender, EventArgs e)
        {
            // The page address is derived from the product value. Changing
            // ObneroSmokeExtractionAndVentilationProduct therefore changes the page that opens.
            string link = ObneroSmokeExtractionAndVentilationProduct.Link();
            // An empty or whitespace-only link returns early, and no process is started.
            if (string.IsNullOrWhiteSpace(link))
                return;

            // UseShellExecute = true lets the operating system open the string with its default
            // handler. Without it, Process.Start would try to run the string as an executable.
            Process.Start(new ProcessStartInfo(link) { UseShellExecute = true });
        }

        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Description("Description")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        public string Description
        {
            // The designer sets this to "PROMATECT - 100X", and the host overwrites it to label
            // the card.
            get { return Label_Name.Text; }
            set { Label_Name.Text = value; }
        }

        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Description("Image")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        public System.Drawing.Image Image
        {
            // The image is drawn as the picture box's background. In this card it uses Zoom
            // layout, so its aspect ratio is kept.
            get { return PictureBox_Main.BackgroundImage; }
            set { PictureBox_Main.BackgroundImage = value; }
        }

        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Description("Website Image 1")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        public System.Drawing.Image WebsiteImage_1
        {
            // This pair passes through to the website icon's Image_1 and Image_2, so the host can
            // replace the pictures the designer assigned.
            get { return HoverablePictureControl_Website.Image_1; }
            set { HoverablePictureControl_Website.Image_1 = value; }
        }

        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Description("Website Image 2")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        public System.Drawing.Image WebsiteImage_2
        {
            get { return HoverablePictureControl_Website.Image_2; }
            set { HoverablePictureControl_Website.Image_2 = value; }
        }

        private void HoverablePictureControl_Load_Click(object sender, EventArgs e)
        {
            // The enum values are read at click time, so a later change to these properties does
            // not alter an action that was already raised.
            LoadAction loadAction = new LoadAction(ObneroSmokeExtractionAndVentilationCategory, ObneroSmokeExtractionAndVentilationProduct, ObneroDuctType);
            UserActionRequested?.Invoke(this, new UserActionRequestedEventArgs(loadAction));
            // The completion handler is attached only after Invoke returns. Subscribers run during
            // Invoke, so only a completion raised after that point reaches this handler.
            loadAction.UserActionComplited += LoadAction_UserActionComplited;
        }

        private void LoadAction_UserActionComplited(object sender, UserActionComplitedEventArgs e)
        {
            // Each completed load action leads to a call to the args' Message method.
            e.Message();
        }

        private void HoverablePictureControl_PerformanceDeclaration_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(PerformanceDeclarationLink))
                return;

            Process.Start(new ProcessStartInfo(PerformanceDeclarationLink) { UseShellExecute = true });
        }

        private void HoverablePictureControl_Certificate_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(CertificationLink))
                return;

            Process.Start(new ProcessStartInfo(CertificationLink) { UseShellExecute = true });
        }
    }
}
