/*
 * A picture tile that swaps its background colour and background image between two pairs.
 * UpdateLook picks pair 2 while the owner's Selected flag or the pointer's hover is set, and pair
 * 1 otherwise. Each setter calls UpdateLook so the change shows at once.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Melbetia.Windows
{
    /// <summary>
    /// Picture tile like HoverablePictureControl with a Selected state: colour 2 and image 2 show
    /// while the tile is selected or under the pointer, colour 1 and image 1 otherwise. The owner
    /// sets Selected; a click does not change it.
    /// </summary>
    public class SelectablePictureControl : UserControl
    {
        private PictureBox PictureBox;
        private Color backColor_1 = Color.FromArgb(240, 250, 254);
        private Color backColor_2 = Color.FromArgb(34, 36, 105);
        private Image image_1 = null;
        private Image image_2 = null;
        private bool selected = false;
        /// <summary>
        /// Set from the inner PictureBox's mouse events, because the docked PictureBox covers the
        /// whole control and receives the pointer instead of it.
        /// </summary>
        private bool hovered = false;

        public SelectablePictureControl()
        {
            PictureBox = new PictureBox();
            PictureBox.Dock = DockStyle.Fill;
            PictureBox.Name = "PictureBox";
            PictureBox.TabStop = false;
            // Clicks on the picture are raised as this control's Click, so owners can subscribe on
            // the tile itself.
            PictureBox.Click += (sender, e) => OnClick(e);
            // Entering turns on pair 2 even when the tile is not selected, and leaving drops back
            // to pair 1 only if Selected is false.
            PictureBox.MouseEnter += (sender, e) => { hovered = true; UpdateLook(); };
            PictureBox.MouseLeave += (sender, e) => { hovered = false; UpdateLook(); };

            AutoScaleMode = AutoScaleMode.None;
            Controls.Add(PictureBox);
            Cursor = Cursors.Hand;
            Name = "SelectablePictureControl";
            Size = new Size(175, 132);
        }

        public Image Image_1
        {
            get
            {
                return image_1;
            }

            set
            {
                image_1 = value;
                UpdateLook();
            }
        }

        public Image Image_2
        {
            get
            {
                return image_2;
            }

            set
            {
                image_2 = value;
                UpdateLook();
            }
        }

        public Color BackColor_1
        {
            get
            {
                return backColor_1;
            }

            set
            {
                backColor_1 = value;
                UpdateLook();
            }
        }

        public Color BackColor_2
        {
            get
            {
                return backColor_2;
            }

            set
            {
                backColor_2 = value;
                UpdateLook();
            }
        }

        public bool Selected
        {
            get
            {
                return selected;
            }

            set
            {
                selected = value;
                UpdateLook();
            }
        }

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

        /// <summary>
        /// Controls how the two images are drawn, since they are shown as BackgroundImage.
        /// </summary>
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

        private void UpdateLook()
        {
            bool highlighted = selected || hovered;
            // Example: with Selected false, hovering shows image_2, and moving the pointer away
            // shows image_1 again.
            PictureBox.BackgroundImage = highlighted ? image_2 : image_1;
            BackColor = highlighted ? backColor_2 : backColor_1;
        }
    }
}
