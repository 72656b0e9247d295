/*
 * A picture tile with a caption below it that swaps its image, back color and caption color on
 * hover and restores them when the mouse leaves. The enter and leave handlers on the control, its
 * picture and its label all call the same two update methods. Clicks on the picture or label are
 * re-raised as the control's Click. There is no active state, and the colors are fixed fields with
 * no public setter.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Melbetia.Windows.Obnero
{
    public class ObneroPictureButtonControl : UserControl
    {
        private PictureBox PictureBox_Main;
        private Label Label_Main;
        private System.Drawing.Color backColor_1 = System.Drawing.Color.FromArgb(240, 250, 254);
        private System.Drawing.Color backColor_2 = System.Drawing.Color.FromArgb(34, 36, 105);
        private System.Drawing.Color fontColor_1 = System.Drawing.Color.FromArgb(68, 158, 229);
        private System.Drawing.Color fontColor_2 = System.Drawing.Color.White;
        /// <summary>
        /// Both images start null, so the resource image set in InitializeComponent is shown only
        /// until the mouse first enters or leaves, unless the images are assigned.
        /// </summary>
        private System.Drawing.Image image_1 = null;
        private System.Drawing.Image image_2 = null;
        private System.ComponentModel.IContainer components = null;

        public ObneroPictureButtonControl()
        {
            InitializeComponent();
        }

        [Category("Appearance")]
        [Description("Description")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public string Description
        {
            get
            {
                return Label_Main.Text;
            }
            set
            {
                Label_Main.Text = value;
            }
        }

        [Category("Appearance")]
        [Description("Image 1")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public System.Drawing.Image Image_1
        {
            get
            {
                return image_1;
            }
            set
            {
                image_1 = value;
                // The image is shown at once, so the normal picture appears before any hover.
                PictureBox_Main.BackgroundImage = value;
            }
        }

        [Category("Appearance")]
        [Description("Image 2")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public System.Drawing.Image Image_2
        {
            get
            {
                return image_2;
            }
            set
            {
                // This is only stored and becomes visible on the next mouse enter.
                image_2 = value;
            }
        }

        private void Update_MouseEnter()
        {
            // If Image_2 is null, the picture is cleared while the mouse is over the tile.
            PictureBox_Main.BackgroundImage = image_2;
            BackColor = backColor_2;
            Label_Main.ForeColor = fontColor_2;
        }

        private void Update_MouseLeave()
        {
            // If Image_1 is null, the picture is cleared once the mouse leaves.
            PictureBox_Main.BackgroundImage = image_1;
            BackColor = backColor_1;
            Label_Main.ForeColor = fontColor_1;
        }

        private void PictureButtonControl_MouseEnter(object sender, EventArgs e)
        {
            Update_MouseEnter();
        }

        private void PictureButtonControl_MouseLeave(object sender, EventArgs e)
        {
            Update_MouseLeave();
        }

        private void PictureBox_Main_MouseEnter(object sender, EventArgs e)
        {
            Update_MouseEnter();
        }

        private void PictureBox_Main_MouseLeave(object sender, EventArgs e)
        {
            Update_MouseLeave();
        }

        private void Label_Main_MouseEnter(object sender, EventArgs e)
        {
            Update_MouseEnter();
        }

        private void Label_Main_MouseLeave(object sender, EventArgs e)
        {
            Update_MouseLeave();
        }

        private void PictureBox_Main_Click(object sender, EventArgs e)
        {
            // The picture and label cover the control, so clicks on them are forwarded to make the
            // control's Click fire.
            OnClick(e);
        }

        private void Label_Main_Click(object sender, EventArgs e)
        {
            OnClick(e);
        }

        public override string Text
        {
            // Text reads and writes the caption, so setting Text changes what the label shows.
            get => Description;
            set => Description = value;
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
            PictureBox_Main = new System.Windows.Forms.PictureBox();
            Label_Main = new System.Windows.Forms.Label();
            ((ISupportInitialize)PictureBox_Main).BeginInit();
            SuspendLayout();
            // 
            // PictureBox_Main
            // 
            PictureBox_Main.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            PictureBox_Main.BackColor = System.Drawing.Color.Transparent;
            PictureBox_Main.BackgroundImage = Properties.Resources.kanaly_wentylacyjne_ikonka_niebieska;
            PictureBox_Main.BackgroundImageLayout = ImageLayout.Center;
            PictureBox_Main.Location = new System.Drawing.Point(0, 0);
            PictureBox_Main.Name = "PictureBox_Main";
            PictureBox_Main.Size = new System.Drawing.Size(367, 176);
            PictureBox_Main.TabIndex = 1;
            PictureBox_Main.TabStop = false;
            PictureBox_Main.Click += PictureBox_Main_Click;
            PictureBox_Main.MouseEnter += PictureBox_Main_MouseEnter;
            PictureBox_Main.MouseLeave += PictureBox_Main_MouseLeave;
            // 
            // Label_Main
            // 
            Label_Main.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Label_Main.BackColor = System.Drawing.Color.Transparent;
            Label_Main.Font = new System.Drawing.Font("Segoe UI", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 238);
            Label_Main.ForeColor = System.Drawing.Color.FromArgb(68, 158, 229);
            Label_Main.Location = new System.Drawing.Point(0, 179);
            Label_Main.Name = "Label_Main";
            Label_Main.Size = new System.Drawing.Size(367, 58);
            Label_Main.TabIndex = 2;
            Label_Main.Text = "KANAŁY WENTYLACYJNE I ODDYMIAJĄCE";
            Label_Main.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            Label_Main.Click += Label_Main_Click;
            Label_Main.MouseEnter += Label_Main_MouseEnter;
            Label_Main.MouseLeave += Label_Main_MouseLeave;
            // 
            // ObneroPictureButtonControl
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            BackColor = System.Drawing.Color.FromArgb(240, 250, 254);
            Controls.Add(Label_Main);
            Controls.Add(PictureBox_Main);
            Cursor = System.Windows.Forms.Cursors.Hand;
            Font = new System.Drawing.Font("Segoe UI", 7.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
            Name = "ObneroPictureButtonControl";
            Size = new System.Drawing.Size(367, 237);
            MouseEnter += PictureButtonControl_MouseEnter;
            MouseLeave += PictureButtonControl_MouseLeave;
            ((ISupportInitialize)PictureBox_Main).EndInit();
            ResumeLayout(false);
        }
    }
}
