/*
 * A compact version of the product card, with a name label, a picture with an optional tooltip and
 * a single load icon, but no link icons. A click builds a LoadAction from six properties and
 * raises UserActionRequested for the host, and completion comes back through the action's event.
 * The picture and tooltip properties pass through to the designer controls.
 */
using Melbetia.Core.Obnero;
using Melbetia.Windows.Obnero.Properties;
using SAM.Core.Windows;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Melbetia.Windows.Obnero
{
    public partial class LoadObneroSmokeExtractionAndVentilationSmallControl : UserControl
    {
        public event UserActionRequestedEventHandler UserActionRequested;

        public ObneroSmokeExtractionAndVentilationCategory ObneroSmokeExtractionAndVentilationCategory { get; set; }
        public ObneroSmokeExtractionAndVentilationProduct ObneroSmokeExtractionAndVentilationProduct { get; set; }
        public ObneroDuctType ObneroDuctType { get; set; }

        /// <summary>
        /// The constructor sets Horizontal as the default orientation.
        /// </summary>
        public ObneroOrientation ObneroOrientation { get; set; }

        /// <summary>
        /// The constructor does not set this property, so it holds the enum's zero value until the
        /// host assigns it.
        /// </summary>
        public ObneroSmokeExtractionAndVentilationType ObneroSmokeExtractionAndVentilationType { get; set; }
        /// <summary>
        /// This is null unless the host assigns a list, and it is passed to LoadAction as it
        /// stands, even when null.
        /// </summary>
        public List<string> FamilyNames { get; set; }

        public Translator.Translator Translator { get; set; }

        /// <summary>
        /// Each control instance has its own ToolTip, and its only text is attached to
        /// PictureBox_Main.
        /// </summary>
        private readonly ToolTip toolTip = new ToolTip();

        public LoadObneroSmokeExtractionAndVentilationSmallControl()
        {
            InitializeComponent();

            ObneroSmokeExtractionAndVentilationCategory = ObneroSmokeExtractionAndVentilationCategory.WentylPozarowy;
            ObneroSmokeExtractionAndVentilationProduct = ObneroSmokeExtractionAndVentilationProduct.PROMATECT100;
            ObneroDuctType = ObneroDuctType.Square;
            ObneroOrientation = ObneroOrientation.Horizontal;
        }

        private void LoadObneroSmokeExtractionAndVentilationSmallControl_Load(object sender, EventArgs e)
        {
        }

        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Description("Description")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        public string Description
        {
            get { return Label_Name.Text; }
            set { Label_Name.Text = value; }
        }

        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Description("Tooltip")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        public string Tooltip
        {
            // The text is attached only to the picture, so hovering over the name label or the
            // load icon shows no tooltip.
            get { return toolTip.GetToolTip(PictureBox_Main); }
            set { toolTip.SetToolTip(PictureBox_Main, value); }
        }

        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Description("Image")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        public System.Drawing.Image Image
        {
            get { return PictureBox_Main.BackgroundImage; }
            set { PictureBox_Main.BackgroundImage = value; }
        }

        private void HoverablePictureControl_Load_Click(object sender, EventArgs e)
        {
            // All six values are read at click time. This version adds the type, orientation and
            // family names to what the larger card sends.
            LoadAction loadAction = new LoadAction(ObneroSmokeExtractionAndVentilationCategory, ObneroSmokeExtractionAndVentilationProduct, ObneroDuctType, ObneroSmokeExtractionAndVentilationType, ObneroOrientation, FamilyNames);
            UserActionRequested?.Invoke(this, new UserActionRequestedEventArgs(loadAction));
            // The handler is subscribed only after Invoke returns, so a completion raised while
            // subscribers are still running is not seen here.
            loadAction.UserActionComplited += LoadAction_UserActionComplited;
        }

        private void LoadAction_UserActionComplited(object sender, UserActionComplitedEventArgs e)
        {
            // The completion args' Message method is called once for each finished action.
            e.Message();
        }
    }
}
