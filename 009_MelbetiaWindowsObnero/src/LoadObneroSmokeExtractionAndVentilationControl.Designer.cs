namespace Melbetia.Windows.Obnero
{
    partial class LoadObneroSmokeExtractionAndVentilationControl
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
            Label_PerformanceDeclaration = new System.Windows.Forms.Label();
            Label_Certificate = new System.Windows.Forms.Label();
            PictureBox_Main = new System.Windows.Forms.PictureBox();
            HoverablePictureControl_Certificate = new Melbetia.Windows.HoverablePictureControl();
            HoverablePictureControl_PerformanceDeclaration = new Melbetia.Windows.HoverablePictureControl();
            HoverablePictureControl_Website = new Melbetia.Windows.HoverablePictureControl();
            HoverablePictureControl_Load = new Melbetia.Windows.HoverablePictureControl();
            ((System.ComponentModel.ISupportInitialize)PictureBox_Main).BeginInit();
            SuspendLayout();

            Label_Name.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            Label_Name.Font = new System.Drawing.Font("Segoe UI", 10.2F, System.Drawing.FontStyle.Bold);
            Label_Name.ForeColor = System.Drawing.Color.Gray;
            Label_Name.Location = new System.Drawing.Point(14, 0);
            Label_Name.Name = "Label_Name";
            Label_Name.Size = new System.Drawing.Size(413, 38);
            Label_Name.TabIndex = 0;
            Label_Name.Text = "PROMATECT - 100X";
            Label_Name.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            Label_Insert.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            Label_Insert.Cursor = System.Windows.Forms.Cursors.Default;
            Label_Insert.Font = new System.Drawing.Font("Segoe UI", 7F);
            Label_Insert.Location = new System.Drawing.Point(290, 89);
            Label_Insert.Name = "Label_Insert";
            Label_Insert.Size = new System.Drawing.Size(106, 47);
            Label_Insert.TabIndex = 5;
            Label_Insert.Text = "WCZYTAJ DO PROJEKTU";
            Label_Insert.TextAlign = System.Drawing.ContentAlignment.TopCenter;

            Label_PerformanceDeclaration.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            Label_PerformanceDeclaration.Cursor = System.Windows.Forms.Cursors.Default;
            Label_PerformanceDeclaration.Font = new System.Drawing.Font("Segoe UI", 7F);
            Label_PerformanceDeclaration.Location = new System.Drawing.Point(249, 177);
            Label_PerformanceDeclaration.Name = "Label_PerformanceDeclaration";
            Label_PerformanceDeclaration.Size = new System.Drawing.Size(98, 17);
            Label_PerformanceDeclaration.TabIndex = 10;
            Label_PerformanceDeclaration.Text = "Deklaracja WU";
            Label_PerformanceDeclaration.TextAlign = System.Drawing.ContentAlignment.TopCenter;

            Label_Certificate.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            Label_Certificate.Cursor = System.Windows.Forms.Cursors.Default;
            Label_Certificate.Font = new System.Drawing.Font("Segoe UI", 7F);
            Label_Certificate.Location = new System.Drawing.Point(359, 177);
            Label_Certificate.Name = "Label_Certificate";
            Label_Certificate.Size = new System.Drawing.Size(72, 17);
            Label_Certificate.TabIndex = 12;
            Label_Certificate.Text = "Aprobata";
            Label_Certificate.TextAlign = System.Drawing.ContentAlignment.TopCenter;

            PictureBox_Main.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            PictureBox_Main.BackgroundImage = Properties.Resources.promaduct_500;
            PictureBox_Main.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            PictureBox_Main.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            PictureBox_Main.Location = new System.Drawing.Point(19, 47);
            PictureBox_Main.Name = "PictureBox_Main";
            PictureBox_Main.Size = new System.Drawing.Size(230, 185);
            PictureBox_Main.TabIndex = 1;
            PictureBox_Main.TabStop = false;

            HoverablePictureControl_Certificate.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            HoverablePictureControl_Certificate.BackColor = System.Drawing.Color.FromArgb(240, 250, 254);
            HoverablePictureControl_Certificate.BackColor_1 = System.Drawing.Color.FromArgb(240, 250, 254);
            HoverablePictureControl_Certificate.BackColor_2 = System.Drawing.Color.FromArgb(240, 250, 254);
            HoverablePictureControl_Certificate.Cursor = System.Windows.Forms.Cursors.Hand;
            HoverablePictureControl_Certificate.Image_1 = Properties.Resources.aprobata_szara;
            HoverablePictureControl_Certificate.Image_2 = Properties.Resources.aprobata_czerwona;
            HoverablePictureControl_Certificate.ImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            HoverablePictureControl_Certificate.Location = new System.Drawing.Point(371, 128);
            HoverablePictureControl_Certificate.Name = "HoverablePictureControl_Certificate";
            HoverablePictureControl_Certificate.Size = new System.Drawing.Size(48, 48);
            HoverablePictureControl_Certificate.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            HoverablePictureControl_Certificate.TabIndex = 13;
            HoverablePictureControl_Certificate.Click += HoverablePictureControl_Certificate_Click;

            HoverablePictureControl_PerformanceDeclaration.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            HoverablePictureControl_PerformanceDeclaration.BackColor = System.Drawing.Color.FromArgb(240, 250, 254);
            HoverablePictureControl_PerformanceDeclaration.BackColor_1 = System.Drawing.Color.FromArgb(240, 250, 254);
            HoverablePictureControl_PerformanceDeclaration.BackColor_2 = System.Drawing.Color.FromArgb(240, 250, 254);
            HoverablePictureControl_PerformanceDeclaration.Cursor = System.Windows.Forms.Cursors.Hand;
            HoverablePictureControl_PerformanceDeclaration.Image_1 = Properties.Resources.deklaracja_WU_szara;
            HoverablePictureControl_PerformanceDeclaration.Image_2 = Properties.Resources.deklaracja_WU_czerwona;
            HoverablePictureControl_PerformanceDeclaration.ImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            HoverablePictureControl_PerformanceDeclaration.Location = new System.Drawing.Point(271, 128);
            HoverablePictureControl_PerformanceDeclaration.Name = "HoverablePictureControl_PerformanceDeclaration";
            HoverablePictureControl_PerformanceDeclaration.Size = new System.Drawing.Size(48, 48);
            HoverablePictureControl_PerformanceDeclaration.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            HoverablePictureControl_PerformanceDeclaration.TabIndex = 11;
            HoverablePictureControl_PerformanceDeclaration.Click += HoverablePictureControl_PerformanceDeclaration_Click;

            HoverablePictureControl_Website.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            HoverablePictureControl_Website.BackColor = System.Drawing.Color.FromArgb(240, 250, 254);
            HoverablePictureControl_Website.BackColor_1 = System.Drawing.Color.FromArgb(240, 250, 254);
            HoverablePictureControl_Website.BackColor_2 = System.Drawing.Color.FromArgb(240, 250, 254);
            HoverablePictureControl_Website.Cursor = System.Windows.Forms.Cursors.Hand;
            HoverablePictureControl_Website.Image_1 = Properties.Resources.Sprawdz_na_stronie_nienieskie_krawedzie;
            HoverablePictureControl_Website.Image_2 = Properties.Resources.sprawdz_na_stronie_wypełnienie;
            HoverablePictureControl_Website.ImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            HoverablePictureControl_Website.Location = new System.Drawing.Point(293, 197);
            HoverablePictureControl_Website.Name = "HoverablePictureControl_Website";
            HoverablePictureControl_Website.Size = new System.Drawing.Size(100, 42);
            HoverablePictureControl_Website.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            HoverablePictureControl_Website.TabIndex = 9;
            HoverablePictureControl_Website.Click += HoverablePictureControl_Website_Click;

            HoverablePictureControl_Load.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            HoverablePictureControl_Load.BackColor = System.Drawing.Color.FromArgb(240, 250, 254);
            HoverablePictureControl_Load.BackColor_1 = System.Drawing.Color.FromArgb(240, 250, 254);
            HoverablePictureControl_Load.BackColor_2 = System.Drawing.Color.FromArgb(240, 250, 254);
            HoverablePictureControl_Load.Cursor = System.Windows.Forms.Cursors.Hand;
            HoverablePictureControl_Load.Image_1 = Properties.Resources.obiekt_niebieski;
            HoverablePictureControl_Load.Image_2 = Properties.Resources.obiekt_czerwony;
            HoverablePictureControl_Load.ImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            HoverablePictureControl_Load.Location = new System.Drawing.Point(319, 38);
            HoverablePictureControl_Load.Name = "HoverablePictureControl_Load";
            HoverablePictureControl_Load.Size = new System.Drawing.Size(48, 48);
            HoverablePictureControl_Load.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            HoverablePictureControl_Load.TabIndex = 7;
            HoverablePictureControl_Load.Click += HoverablePictureControl_Load_Click;

            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            BackColor = System.Drawing.Color.FromArgb(240, 250, 254);
            Controls.Add(Label_Certificate);
            Controls.Add(HoverablePictureControl_Certificate);
            Controls.Add(Label_PerformanceDeclaration);
            Controls.Add(HoverablePictureControl_PerformanceDeclaration);
            Controls.Add(HoverablePictureControl_Website);
            Controls.Add(Label_Insert);
            Controls.Add(HoverablePictureControl_Load);
            Controls.Add(PictureBox_Main);
            Controls.Add(Label_Name);
            Font = new System.Drawing.Font("Segoe UI", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
            Name = "LoadObneroSmokeExtractionAndVentilationControl";
            Size = new System.Drawing.Size(430, 264);
            Load += LoadObneroSmokeExtractionAndVentilationControl_Load;
            ((System.ComponentModel.ISupportInitialize)PictureBox_Main).EndInit();
            ResumeLayout(false);
        }

        private System.Windows.Forms.Label Label_Name;
        private System.Windows.Forms.PictureBox PictureBox_Main;
        private System.Windows.Forms.Label Label_Insert;
        private Melbetia.Windows.HoverablePictureControl HoverablePictureControl_Load;
        private Melbetia.Windows.HoverablePictureControl HoverablePictureControl_Website;
        private System.Windows.Forms.Label Label_PerformanceDeclaration;
        private Melbetia.Windows.HoverablePictureControl HoverablePictureControl_PerformanceDeclaration;
        private System.Windows.Forms.Label Label_Certificate;
        private Melbetia.Windows.HoverablePictureControl HoverablePictureControl_Certificate;
    }
}
