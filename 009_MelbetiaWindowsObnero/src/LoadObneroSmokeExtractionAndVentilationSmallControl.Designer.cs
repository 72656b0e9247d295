namespace Melbetia.Windows.Obnero
{
    partial class LoadObneroSmokeExtractionAndVentilationSmallControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            Label_Name = new System.Windows.Forms.Label();
            Label_Insert = new System.Windows.Forms.Label();
            PictureBox_Main = new System.Windows.Forms.PictureBox();
            HoverablePictureControl_Load = new Melbetia.Windows.HoverablePictureControl();
            ((System.ComponentModel.ISupportInitialize)PictureBox_Main).BeginInit();
            SuspendLayout();

            Label_Name.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            Label_Name.Font = new System.Drawing.Font("Segoe UI", 10.2F, System.Drawing.FontStyle.Bold);
            Label_Name.ForeColor = System.Drawing.Color.Gray;
            Label_Name.Location = new System.Drawing.Point(-2, 0);
            Label_Name.Name = "Label_Name";
            Label_Name.Size = new System.Drawing.Size(204, 38);
            Label_Name.TabIndex = 0;
            Label_Name.Text = "PROMATECT - 100X";
            Label_Name.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            Label_Insert.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            Label_Insert.BackColor = System.Drawing.Color.Transparent;
            Label_Insert.Cursor = System.Windows.Forms.Cursors.Default;
            Label_Insert.Font = new System.Drawing.Font("Segoe UI", 7F);
            Label_Insert.Location = new System.Drawing.Point(118, 93);
            Label_Insert.Name = "Label_Insert";
            Label_Insert.Size = new System.Drawing.Size(80, 30);
            Label_Insert.TabIndex = 5;
            Label_Insert.Text = "WCZYTAJ DO PROJEKTU";
            Label_Insert.TextAlign = System.Drawing.ContentAlignment.TopCenter;

            PictureBox_Main.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            PictureBox_Main.BackgroundImage = Properties.Resources.Promaduct_500_Typ_1;
            PictureBox_Main.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            PictureBox_Main.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            PictureBox_Main.Location = new System.Drawing.Point(3, 41);
            PictureBox_Main.Name = "PictureBox_Main";
            PictureBox_Main.Size = new System.Drawing.Size(115, 85);
            PictureBox_Main.TabIndex = 1;
            PictureBox_Main.TabStop = false;

            HoverablePictureControl_Load.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            HoverablePictureControl_Load.BackColor = System.Drawing.Color.FromArgb(240, 250, 254);
            HoverablePictureControl_Load.BackColor_1 = System.Drawing.Color.FromArgb(240, 250, 254);
            HoverablePictureControl_Load.BackColor_2 = System.Drawing.Color.FromArgb(240, 250, 254);
            HoverablePictureControl_Load.Cursor = System.Windows.Forms.Cursors.Hand;
            HoverablePictureControl_Load.Image_1 = Properties.Resources.obiekt_niebieski;
            HoverablePictureControl_Load.Image_2 = Properties.Resources.obiekt_czerwony;
            HoverablePictureControl_Load.ImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            HoverablePictureControl_Load.Location = new System.Drawing.Point(137, 42);
            HoverablePictureControl_Load.Name = "HoverablePictureControl_Load";
            HoverablePictureControl_Load.Size = new System.Drawing.Size(44, 48);
            HoverablePictureControl_Load.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            HoverablePictureControl_Load.TabIndex = 7;
            HoverablePictureControl_Load.Click += HoverablePictureControl_Load_Click;

            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            BackColor = System.Drawing.Color.FromArgb(240, 250, 254);
            Controls.Add(PictureBox_Main);
            Controls.Add(Label_Insert);
            Controls.Add(HoverablePictureControl_Load);
            Controls.Add(Label_Name);
            Font = new System.Drawing.Font("Segoe UI", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
            Name = "LoadObneroSmokeExtractionAndVentilationSmallControl";
            Size = new System.Drawing.Size(200, 140);
            Load += LoadObneroSmokeExtractionAndVentilationSmallControl_Load;
            ((System.ComponentModel.ISupportInitialize)PictureBox_Main).EndInit();
            ResumeLayout(false);
        }

        private System.Windows.Forms.Label Label_Name;
        private System.Windows.Forms.PictureBox PictureBox_Main;
        private System.Windows.Forms.Label Label_Insert;
        private Melbetia.Windows.HoverablePictureControl HoverablePictureControl_Load;
    }
}
