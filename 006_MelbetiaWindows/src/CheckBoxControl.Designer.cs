namespace Melbetia.Windows
{
    partial class CheckBoxControl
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
            this.Label_Text = new System.Windows.Forms.Label();
            this.RadioButton_Main = new System.Windows.Forms.RadioButton();
            this.PictureBox_Main = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox_Main)).BeginInit();
            this.SuspendLayout();
            // 
            // Label_Text
            // 
            this.Label_Text.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.Label_Text.Font = new System.Drawing.Font("Segoe UI", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
            this.Label_Text.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Label_Text.Location = new System.Drawing.Point(75, 2);
            this.Label_Text.Name = "Label_Text";
            this.Label_Text.Size = new System.Drawing.Size(132, 44);
            this.Label_Text.TabIndex = 9;
            this.Label_Text.Text = "Profil zamknięty, prostokątny (b < h)";
            this.Label_Text.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // RadioButton_Main
            // 
            this.RadioButton_Main.AutoSize = true;
            this.RadioButton_Main.Location = new System.Drawing.Point(0, 17);
            this.RadioButton_Main.Name = "RadioButton_Main";
            this.RadioButton_Main.Size = new System.Drawing.Size(17, 16);
            this.RadioButton_Main.TabIndex = 10;
            this.RadioButton_Main.TabStop = true;
            this.RadioButton_Main.UseVisualStyleBackColor = true;
            this.RadioButton_Main.CheckedChanged += new System.EventHandler(this.RadioButton_Main_CheckedChanged);
            // 
            // PictureBox_Main
            // 
            this.PictureBox_Main.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.PictureBox_Main.Image = global::Melbetia.Windows.Properties.Resources.ikonka_grubosc_zabudowy;
            this.PictureBox_Main.Location = new System.Drawing.Point(19, 0);
            this.PictureBox_Main.Name = "PictureBox_Main";
            this.PictureBox_Main.Size = new System.Drawing.Size(48, 48);
            this.PictureBox_Main.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PictureBox_Main.TabIndex = 8;
            this.PictureBox_Main.TabStop = false;
            // 
            // CheckBoxControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.PictureBox_Main);
            this.Controls.Add(this.RadioButton_Main);
            this.Controls.Add(this.Label_Text);
            this.Name = "CheckBoxControl";
            this.Padding = new System.Windows.Forms.Padding(2, 5, 5, 1);
            this.Size = new System.Drawing.Size(215, 50);
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox_Main)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label Label_Text;
        private System.Windows.Forms.PictureBox PictureBox_Main;
        private System.Windows.Forms.RadioButton RadioButton_Main;
    }
}
