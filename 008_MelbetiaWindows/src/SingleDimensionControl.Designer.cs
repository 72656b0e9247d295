namespace Melbetia.Windows
{
    partial class SingleDimensionControl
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
            this.TextBox_Dimension = new System.Windows.Forms.TextBox();
            this.Label_Dimension = new System.Windows.Forms.Label();
            this.Label_SectionArea = new System.Windows.Forms.Label();
            this.TextBox_SectionArea = new System.Windows.Forms.TextBox();
            this.PictureBox_Main = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox_Main)).BeginInit();
            this.SuspendLayout();
            // 
            // TextBox_Dimension
            // 
            this.TextBox_Dimension.Location = new System.Drawing.Point(22, 52);
            this.TextBox_Dimension.Name = "TextBox_Dimension";
            this.TextBox_Dimension.Size = new System.Drawing.Size(56, 25);
            this.TextBox_Dimension.TabIndex = 1;
            this.TextBox_Dimension.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBox_Dimension.TextChanged += new System.EventHandler(this.TextBox_Dimension_TextChanged);
            this.TextBox_Dimension.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_Dimension_KeyPress);
            // 
            // Label_Dimension
            // 
            this.Label_Dimension.Location = new System.Drawing.Point(22, 79);
            this.Label_Dimension.Name = "Label_Dimension";
            this.Label_Dimension.Size = new System.Drawing.Size(56, 27);
            this.Label_Dimension.TabIndex = 2;
            this.Label_Dimension.Text = "d[mm]";
            this.Label_Dimension.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // Label_SectionArea
            // 
            this.Label_SectionArea.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Label_SectionArea.AutoSize = true;
            this.Label_SectionArea.Location = new System.Drawing.Point(3, 171);
            this.Label_SectionArea.Name = "Label_SectionArea";
            this.Label_SectionArea.Size = new System.Drawing.Size(146, 19);
            this.Label_SectionArea.TabIndex = 4;
            this.Label_SectionArea.Text = "Pole przekroju A [cm2]";
            // 
            // TextBox_SectionArea
            // 
            this.TextBox_SectionArea.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.TextBox_SectionArea.Location = new System.Drawing.Point(3, 192);
            this.TextBox_SectionArea.Name = "TextBox_SectionArea";
            this.TextBox_SectionArea.Size = new System.Drawing.Size(174, 25);
            this.TextBox_SectionArea.TabIndex = 3;
            this.TextBox_SectionArea.TextChanged += new System.EventHandler(this.TextBox_SectionArea_TextChanged);
            this.TextBox_SectionArea.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_SectionArea_KeyPress);
            // 
            // PictureBox_Main
            // 
            this.PictureBox_Main.Image = global::Melbetia.Windows.Fentedor.Properties.Resources.profil_zamkniety_okragly;
            this.PictureBox_Main.Location = new System.Drawing.Point(84, 11);
            this.PictureBox_Main.Name = "PictureBox_Main";
            this.PictureBox_Main.Size = new System.Drawing.Size(120, 120);
            this.PictureBox_Main.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PictureBox_Main.TabIndex = 0;
            this.PictureBox_Main.TabStop = false;
            // 
            // SingleDimensionControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.Label_SectionArea);
            this.Controls.Add(this.TextBox_SectionArea);
            this.Controls.Add(this.Label_Dimension);
            this.Controls.Add(this.TextBox_Dimension);
            this.Controls.Add(this.PictureBox_Main);
            this.Font = new System.Drawing.Font("Segoe UI", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.Name = "SingleDimensionControl";
            this.Size = new System.Drawing.Size(250, 220);
            this.Load += new System.EventHandler(this.SingleDimensionControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox_Main)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.PictureBox PictureBox_Main;
        private System.Windows.Forms.TextBox TextBox_Dimension;
        private System.Windows.Forms.Label Label_Dimension;
        private System.Windows.Forms.Label Label_SectionArea;
        private System.Windows.Forms.TextBox TextBox_SectionArea;
    }
}
