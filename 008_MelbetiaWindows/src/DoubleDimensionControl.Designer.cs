namespace Melbetia.Windows
{
    partial class DoubleDimensionControl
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
            this.PictureBox_Main = new System.Windows.Forms.PictureBox();
            this.TextBox_Dimension_1 = new System.Windows.Forms.TextBox();
            this.Label_Dimension_1 = new System.Windows.Forms.Label();
            this.Label_SectionArea = new System.Windows.Forms.Label();
            this.TextBox_SectionArea = new System.Windows.Forms.TextBox();
            this.TextBox_Dimension_2 = new System.Windows.Forms.TextBox();
            this.Label_Dimension_2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox_Main)).BeginInit();
            this.SuspendLayout();
            // 
            // PictureBox_Main
            // 
            this.PictureBox_Main.Image = global::Melbetia.Windows.Fentedor.Properties.Resources.profil_zamkniety_kwadratowy;
            this.PictureBox_Main.Location = new System.Drawing.Point(84, 11);
            this.PictureBox_Main.Name = "PictureBox_Main";
            this.PictureBox_Main.Size = new System.Drawing.Size(120, 120);
            this.PictureBox_Main.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PictureBox_Main.TabIndex = 0;
            this.PictureBox_Main.TabStop = false;
            // 
            // TextBox_Dimension_1
            // 
            this.TextBox_Dimension_1.Location = new System.Drawing.Point(22, 52);
            this.TextBox_Dimension_1.Name = "TextBox_Dimension_1";
            this.TextBox_Dimension_1.Size = new System.Drawing.Size(56, 25);
            this.TextBox_Dimension_1.TabIndex = 1;
            this.TextBox_Dimension_1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBox_Dimension_1.TextChanged += new System.EventHandler(this.TextBox_Dimension_TextChanged);
            this.TextBox_Dimension_1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_Dimension_KeyPress);
            // 
            // Label_Dimension_1
            // 
            this.Label_Dimension_1.Location = new System.Drawing.Point(22, 79);
            this.Label_Dimension_1.Name = "Label_Dimension_1";
            this.Label_Dimension_1.Size = new System.Drawing.Size(56, 27);
            this.Label_Dimension_1.TabIndex = 2;
            this.Label_Dimension_1.Text = "h[mm]";
            this.Label_Dimension_1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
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
            // TextBox_Dimension_2
            // 
            this.TextBox_Dimension_2.Location = new System.Drawing.Point(142, 137);
            this.TextBox_Dimension_2.Name = "TextBox_Dimension_2";
            this.TextBox_Dimension_2.Size = new System.Drawing.Size(56, 25);
            this.TextBox_Dimension_2.TabIndex = 5;
            this.TextBox_Dimension_2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBox_Dimension_2.TextChanged += new System.EventHandler(this.TextBox_Dimension_TextChanged);
            this.TextBox_Dimension_2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_Dimension_KeyPress);
            // 
            // Label_Dimension_2
            // 
            this.Label_Dimension_2.Location = new System.Drawing.Point(80, 135);
            this.Label_Dimension_2.Name = "Label_Dimension_2";
            this.Label_Dimension_2.Size = new System.Drawing.Size(56, 27);
            this.Label_Dimension_2.TabIndex = 6;
            this.Label_Dimension_2.Text = "b[mm]";
            this.Label_Dimension_2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // DoubleDimensionControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.Label_Dimension_2);
            this.Controls.Add(this.TextBox_Dimension_2);
            this.Controls.Add(this.Label_SectionArea);
            this.Controls.Add(this.TextBox_SectionArea);
            this.Controls.Add(this.Label_Dimension_1);
            this.Controls.Add(this.TextBox_Dimension_1);
            this.Controls.Add(this.PictureBox_Main);
            this.Font = new System.Drawing.Font("Segoe UI", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.Name = "DoubleDimensionControl";
            this.Size = new System.Drawing.Size(250, 220);
            this.Load += new System.EventHandler(this.DoubleDimensionControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox_Main)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.PictureBox PictureBox_Main;
        private System.Windows.Forms.TextBox TextBox_Dimension_1;
        private System.Windows.Forms.Label Label_Dimension_1;
        private System.Windows.Forms.Label Label_SectionArea;
        private System.Windows.Forms.TextBox TextBox_SectionArea;
        private System.Windows.Forms.TextBox TextBox_Dimension_2;
        private System.Windows.Forms.Label Label_Dimension_2;
    }
}
