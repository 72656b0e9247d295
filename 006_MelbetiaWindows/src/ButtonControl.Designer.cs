namespace Melbetia.Windows
{
    partial class ButtonControl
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
            this.Label_Main = new System.Windows.Forms.Label();
            this.PictureBox_Main = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox_Main)).BeginInit();
            this.SuspendLayout();
            // 
            // Label_Main
            // 
            this.Label_Main.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.Label_Main.BackColor = System.Drawing.Color.White;
            this.Label_Main.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Label_Main.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 238);
            this.Label_Main.ForeColor = System.Drawing.Color.FromArgb(85, 87, 86);
            this.Label_Main.Location = new System.Drawing.Point(5, 8);
            this.Label_Main.Margin = new System.Windows.Forms.Padding(0);
            this.Label_Main.Name = "Label_Main";
            this.Label_Main.Size = new System.Drawing.Size(80, 24);
            this.Label_Main.TabIndex = 1;
            this.Label_Main.Text = "Button";
            this.Label_Main.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Label_Main.Click += new System.EventHandler(this.Label_Main_Click);
            // 
            // PictureBox_Main
            // 
            this.PictureBox_Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PictureBox_Main.Image = global::Melbetia.Windows.Properties.Resources.button;
            this.PictureBox_Main.Location = new System.Drawing.Point(0, 0);
            this.PictureBox_Main.Margin = new System.Windows.Forms.Padding(0);
            this.PictureBox_Main.Name = "PictureBox_Main";
            this.PictureBox_Main.Size = new System.Drawing.Size(90, 40);
            this.PictureBox_Main.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.PictureBox_Main.TabIndex = 0;
            this.PictureBox_Main.TabStop = false;
            this.PictureBox_Main.Click += new System.EventHandler(this.PictureBox_Main_Click);
            // 
            // ButtonControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.Label_Main);
            this.Controls.Add(this.PictureBox_Main);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ButtonControl";
            this.Size = new System.Drawing.Size(90, 40);
            this.Click += new System.EventHandler(this.ButtonControl_Click);
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox_Main)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.PictureBox PictureBox_Main;
        private System.Windows.Forms.Label Label_Main;
    }
}
