namespace Melbetia.Windows.Obnero
{
    partial class ObneroSystemControl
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
            this.Label_Name = new System.Windows.Forms.Label();
            this.Label_SelectDownloadObject = new System.Windows.Forms.Label();
            this.Label_Wall = new System.Windows.Forms.Label();
            this.Label_Ceiling = new System.Windows.Forms.Label();
            this.Label_PerformanceDeclatartion = new System.Windows.Forms.Label();
            this.Label_Certificate = new System.Windows.Forms.Label();
            this.PictureBox_Main = new System.Windows.Forms.PictureBox();
            this.HoverablePictureControl_Certificate = new HoverablePictureControl();
            this.HoverablePictureControl_PerformanceDeclaration = new HoverablePictureControl();
            this.HoverablePictureControl_Website = new HoverablePictureControl();
            this.HoverablePictureControl_Ceiling = new HoverablePictureControl();
            this.hoverablePictureControl_Wall = new HoverablePictureControl();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox_Main)).BeginInit();
            this.SuspendLayout();
            // 
            // Label_Name
            // 
            this.Label_Name.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.Label_Name.Font = new System.Drawing.Font("Segoe UI", 10.2F, System.Drawing.FontStyle.Bold);
            this.Label_Name.ForeColor = System.Drawing.Color.Gray;
            this.Label_Name.Location = new System.Drawing.Point(14, 0);
            this.Label_Name.Name = "Label_Name";
            this.Label_Name.Size = new System.Drawing.Size(463, 38);
            this.Label_Name.TabIndex = 0;
            this.Label_Name.Text = "PROMATECT - 100X";
            this.Label_Name.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label_SelectDownloadObject
            // 
            this.Label_SelectDownloadObject.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Label_SelectDownloadObject.BackColor = System.Drawing.Color.FromArgb(34, 36, 105);
            this.Label_SelectDownloadObject.Font = new System.Drawing.Font("Segoe UI", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.Label_SelectDownloadObject.ForeColor = System.Drawing.Color.White;
            this.Label_SelectDownloadObject.Location = new System.Drawing.Point(311, 26);
            this.Label_SelectDownloadObject.Name = "Label_SelectDownloadObject";
            this.Label_SelectDownloadObject.Size = new System.Drawing.Size(130, 45);
            this.Label_SelectDownloadObject.TabIndex = 2;
            this.Label_SelectDownloadObject.Text = "WYBIERZ OBIEKT DO POPBARNIA:";
            this.Label_SelectDownloadObject.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Label_Wall
            // 
            this.Label_Wall.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Label_Wall.Cursor = System.Windows.Forms.Cursors.Default;
            this.Label_Wall.Location = new System.Drawing.Point(304, 132);
            this.Label_Wall.Name = "Label_Wall";
            this.Label_Wall.Size = new System.Drawing.Size(51, 17);
            this.Label_Wall.TabIndex = 5;
            this.Label_Wall.Text = "Ściana";
            this.Label_Wall.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // Label_Ceiling
            // 
            this.Label_Ceiling.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Label_Ceiling.Cursor = System.Windows.Forms.Cursors.Default;
            this.Label_Ceiling.Location = new System.Drawing.Point(401, 132);
            this.Label_Ceiling.Name = "Label_Ceiling";
            this.Label_Ceiling.Size = new System.Drawing.Size(47, 19);
            this.Label_Ceiling.TabIndex = 6;
            this.Label_Ceiling.Text = "Sufit";
            this.Label_Ceiling.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // Label_PerformanceDeclatartion
            // 
            this.Label_PerformanceDeclatartion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Label_PerformanceDeclatartion.Cursor = System.Windows.Forms.Cursors.Default;
            this.Label_PerformanceDeclatartion.Location = new System.Drawing.Point(285, 218);
            this.Label_PerformanceDeclatartion.Name = "Label_PerformanceDeclatartion";
            this.Label_PerformanceDeclatartion.Size = new System.Drawing.Size(98, 17);
            this.Label_PerformanceDeclatartion.TabIndex = 10;
            this.Label_PerformanceDeclatartion.Text = "Deklaracja WU";
            this.Label_PerformanceDeclatartion.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // Label_Certificate
            // 
            this.Label_Certificate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Label_Certificate.Cursor = System.Windows.Forms.Cursors.Default;
            this.Label_Certificate.Location = new System.Drawing.Point(389, 218);
            this.Label_Certificate.Name = "Label_Certificate";
            this.Label_Certificate.Size = new System.Drawing.Size(72, 17);
            this.Label_Certificate.TabIndex = 12;
            this.Label_Certificate.Text = "Aprobata";
            this.Label_Certificate.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // PictureBox_Main
            // 
            this.PictureBox_Main.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.PictureBox_Main.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PictureBox_Main.Location = new System.Drawing.Point(19, 41);
            this.PictureBox_Main.Name = "PictureBox_Main";
            this.PictureBox_Main.Size = new System.Drawing.Size(250, 250);
            this.PictureBox_Main.TabIndex = 1;
            this.PictureBox_Main.TabStop = false;
            // 
            // HoverablePictureControl_Certificate
            // 
            this.HoverablePictureControl_Certificate.BackColor = System.Drawing.Color.FromArgb(240, 250, 254);
            this.HoverablePictureControl_Certificate.BackColor_1 = System.Drawing.Color.FromArgb(240, 250, 254);
            this.HoverablePictureControl_Certificate.BackColor_2 = System.Drawing.Color.FromArgb(240, 250, 254);
            this.HoverablePictureControl_Certificate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.HoverablePictureControl_Certificate.Image_1 = Properties.Resources.aprobata_szara;
            this.HoverablePictureControl_Certificate.Image_2 = Properties.Resources.aprobata_czerwona;
            this.HoverablePictureControl_Certificate.ImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.HoverablePictureControl_Certificate.Location = new System.Drawing.Point(401, 169);
            this.HoverablePictureControl_Certificate.Name = "HoverablePictureControl_Certificate";
            this.HoverablePictureControl_Certificate.Size = new System.Drawing.Size(48, 48);
            this.HoverablePictureControl_Certificate.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.HoverablePictureControl_Certificate.TabIndex = 13;
            // 
            // HoverablePictureControl_PerformanceDeclaration
            // 
            this.HoverablePictureControl_PerformanceDeclaration.BackColor = System.Drawing.Color.FromArgb(240, 250, 254);
            this.HoverablePictureControl_PerformanceDeclaration.BackColor_1 = System.Drawing.Color.FromArgb(240, 250, 254);
            this.HoverablePictureControl_PerformanceDeclaration.BackColor_2 = System.Drawing.Color.FromArgb(240, 250, 254);
            this.HoverablePictureControl_PerformanceDeclaration.Cursor = System.Windows.Forms.Cursors.Hand;
            this.HoverablePictureControl_PerformanceDeclaration.Image_1 = Properties.Resources.deklaracja_WU_szara;
            this.HoverablePictureControl_PerformanceDeclaration.Image_2 = Properties.Resources.deklaracja_WU_czerwona;
            this.HoverablePictureControl_PerformanceDeclaration.ImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.HoverablePictureControl_PerformanceDeclaration.Location = new System.Drawing.Point(307, 169);
            this.HoverablePictureControl_PerformanceDeclaration.Name = "HoverablePictureControl_PerformanceDeclaration";
            this.HoverablePictureControl_PerformanceDeclaration.Size = new System.Drawing.Size(48, 48);
            this.HoverablePictureControl_PerformanceDeclaration.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.HoverablePictureControl_PerformanceDeclaration.TabIndex = 11;
            // 
            // HoverablePictureControl_Website
            // 
            this.HoverablePictureControl_Website.BackColor = System.Drawing.Color.FromArgb(240, 250, 254);
            this.HoverablePictureControl_Website.BackColor_1 = System.Drawing.Color.FromArgb(240, 250, 254);
            this.HoverablePictureControl_Website.BackColor_2 = System.Drawing.Color.FromArgb(240, 250, 254);
            this.HoverablePictureControl_Website.Cursor = System.Windows.Forms.Cursors.Hand;
            this.HoverablePictureControl_Website.Image_1 = Properties.Resources.Sprawdz_na_stronie_nienieskie_krawedzie;
            this.HoverablePictureControl_Website.Image_2 = Properties.Resources.sprawdz_na_stronie_wypełnienie;
            this.HoverablePictureControl_Website.ImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.HoverablePictureControl_Website.Location = new System.Drawing.Point(325, 249);
            this.HoverablePictureControl_Website.Name = "HoverablePictureControl_Website";
            this.HoverablePictureControl_Website.Size = new System.Drawing.Size(100, 42);
            this.HoverablePictureControl_Website.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.HoverablePictureControl_Website.TabIndex = 9;
            this.HoverablePictureControl_Website.Click += new System.EventHandler(this.HoverablePictureControl_Website_Click);
            // 
            // HoverablePictureControl_Ceiling
            // 
            this.HoverablePictureControl_Ceiling.BackColor = System.Drawing.Color.FromArgb(240, 250, 254);
            this.HoverablePictureControl_Ceiling.BackColor_1 = System.Drawing.Color.FromArgb(240, 250, 254);
            this.HoverablePictureControl_Ceiling.BackColor_2 = System.Drawing.Color.FromArgb(240, 250, 254);
            this.HoverablePictureControl_Ceiling.Cursor = System.Windows.Forms.Cursors.Hand;
            this.HoverablePictureControl_Ceiling.Image_1 = Properties.Resources.sufit_niebieski;
            this.HoverablePictureControl_Ceiling.Image_2 = Properties.Resources.sufit_czerwony;
            this.HoverablePictureControl_Ceiling.ImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.HoverablePictureControl_Ceiling.Location = new System.Drawing.Point(401, 88);
            this.HoverablePictureControl_Ceiling.Name = "HoverablePictureControl_Ceiling";
            this.HoverablePictureControl_Ceiling.Size = new System.Drawing.Size(48, 48);
            this.HoverablePictureControl_Ceiling.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.HoverablePictureControl_Ceiling.TabIndex = 8;
            // 
            // hoverablePictureControl_Wall
            // 
            this.hoverablePictureControl_Wall.BackColor = System.Drawing.Color.FromArgb(240, 250, 254);
            this.hoverablePictureControl_Wall.BackColor_1 = System.Drawing.Color.FromArgb(240, 250, 254);
            this.hoverablePictureControl_Wall.BackColor_2 = System.Drawing.Color.FromArgb(240, 250, 254);
            this.hoverablePictureControl_Wall.Cursor = System.Windows.Forms.Cursors.Hand;
            this.hoverablePictureControl_Wall.Image_1 = Properties.Resources.sciana_niebieska;
            this.hoverablePictureControl_Wall.Image_2 = Properties.Resources.sciana_czerwona;
            this.hoverablePictureControl_Wall.ImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.hoverablePictureControl_Wall.Location = new System.Drawing.Point(308, 88);
            this.hoverablePictureControl_Wall.Name = "hoverablePictureControl_Wall";
            this.hoverablePictureControl_Wall.Size = new System.Drawing.Size(48, 48);
            this.hoverablePictureControl_Wall.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.hoverablePictureControl_Wall.TabIndex = 7;
            // 
            // ObneroSystemControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(240, 250, 254);
            this.Controls.Add(this.Label_Certificate);
            this.Controls.Add(this.HoverablePictureControl_Certificate);
            this.Controls.Add(this.Label_PerformanceDeclatartion);
            this.Controls.Add(this.HoverablePictureControl_PerformanceDeclaration);
            this.Controls.Add(this.HoverablePictureControl_Website);
            this.Controls.Add(this.Label_Ceiling);
            this.Controls.Add(this.Label_Wall);
            this.Controls.Add(this.HoverablePictureControl_Ceiling);
            this.Controls.Add(this.hoverablePictureControl_Wall);
            this.Controls.Add(this.Label_SelectDownloadObject);
            this.Controls.Add(this.PictureBox_Main);
            this.Controls.Add(this.Label_Name);
            this.Font = new System.Drawing.Font("Segoe UI", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.Name = "ObneroSystemControl";
            this.Size = new System.Drawing.Size(480, 300);
            this.Load += new System.EventHandler(this.ObneroSystemControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox_Main)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label Label_Name;
        private System.Windows.Forms.PictureBox PictureBox_Main;
        private System.Windows.Forms.Label Label_SelectDownloadObject;
        private System.Windows.Forms.Label Label_Wall;
        private System.Windows.Forms.Label Label_Ceiling;
        private HoverablePictureControl hoverablePictureControl_Wall;
        private HoverablePictureControl HoverablePictureControl_Ceiling;
        private HoverablePictureControl HoverablePictureControl_Website;
        private System.Windows.Forms.Label Label_PerformanceDeclatartion;
        private HoverablePictureControl HoverablePictureControl_PerformanceDeclaration;
        private System.Windows.Forms.Label Label_Certificate;
        private HoverablePictureControl HoverablePictureControl_Certificate;
    }
}
