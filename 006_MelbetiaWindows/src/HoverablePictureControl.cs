/*
 * Shows a picture and a background colour that switch between a resting pair (Image_1,
 * BackColor_1) and a hover pair (Image_2, BackColor_2) as the mouse enters and leaves the inner
 * picture box, which is docked to fill the control. Images are shown as the picture box's
 * BackgroundImage, so ImageLayout decides how they are placed. A click on the picture box is
 * raised as this control's own Click, so callers subscribe to the control rather than its child.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Melbetia.Windows
{
    public partial class HoverablePictureControl : UserControl
    {
        /// <summary>
        /// These defaults are not applied in the constructor: the designer's Transparent BackColor
        /// stays until BackColor_1 is assigned or the mouse first leaves, and both images start
        /// null.
        /// </summary>
        private Color backColor_1 = Color.FromArgb(240, 250, 254);
        private Color backColor_2 = Color.FromArgb(34, 36, 105);
        private Image image_1 = null;
        private Image image_2 = null;

        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Description("Image 1")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        public Image Image_1
        {
            get
            {
                return image_1;
            }

            set
            {
                // Assigning the resting image shows it at once, even if the pointer is over the
                // control at that moment.
                image_1 = value;
                PictureBox.BackgroundImage = image_1;
            }
        }

        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Description("Image 2")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        public Image Image_2
        {
            get
            {
                return image_2;
            }

            set
            {
                // The value is only stored here; the hover image first appears on the next mouse
                // enter.
                image_2 = value;
            }
        }

        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Description("BackColor 2")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        public Color BackColor_2
        {
            get
            {
                return backColor_2;
            }

            set
            {
                // Like Image_2, the value is only stored and is applied on the next mouse enter.
                backColor_2 = value;
            }
        }

        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Description("BackColor 1")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        public Color BackColor_1
        {
            get
            {
                return backColor_1;
            }

            set
            {
                backColor_1 = value;
                // The colour is applied immediately, matching the Image_1 setter.
                BackColor = backColor_1;
            }
        }

        [System.ComponentModel.Category("Behaviour")]
        [System.ComponentModel.Description("SizeMode")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        public PictureBoxSizeMode SizeMode
        {
            get
            {
                return PictureBox.SizeMode;
            }

            set
            {
                PictureBox.SizeMode = value;
            }
        }

        [System.ComponentModel.Category("Behaviour")]
        [System.ComponentModel.Description("ImageLayout")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        public ImageLayout ImageLayout
        {
            get
            {
                return PictureBox.BackgroundImageLayout;
            }

            set
            {
                PictureBox.BackgroundImageLayout = value;
            }
        }

        public HoverablePictureControl()
        {
            InitializeComponent();         
        }

        private void Update_MouseEnter()
        {
            // A null Image_2 clears the background image while the pointer hovers.
            PictureBox.BackgroundImage = image_2;
            BackColor = backColor_2;
        }

        private void Update_MouseLeave()
        {
            PictureBox.BackgroundImage = image_1;
            BackColor = backColor_1;
        }

        private void PictureBox_MouseEnter(object sender, System.EventArgs e)
        {
            Update_MouseEnter();            
        }

        private void PictureBox_MouseLeave(object sender, System.EventArgs e)
        {
            Update_MouseLeave();
        }

        private void PictureBox_Click(object sender, System.EventArgs e)
        {
            // Without this, clicks on the docked picture box would reach only the child, since it
            // covers the control's whole surface.
            OnClick(e);
        }
    }
}
