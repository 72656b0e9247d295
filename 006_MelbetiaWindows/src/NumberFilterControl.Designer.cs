namespace Melbetia.Windows
{
    partial class NumberFilterControl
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
            this.TextBox_Value = new SAM.Core.Windows.HintedTextBox();
            this.PictureBox_Main = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox_Main)).BeginInit();
            this.SuspendLayout();
            // 
            // Label_Text
            // 
            this.Label_Text.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.Label_Text.Font = new System.Drawing.Font("Segoe UI", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
            this.Label_Text.Location = new System.Drawing.Point(2, -2);
            this.Label_Text.Name = "Label_Text";
            this.Label_Text.Size = new System.Drawing.Size(205, 40);
            this.Label_Text.TabIndex = 0;
            this.Label_Text.Text = "Text";
            this.Label_Text.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // TextBox_Value
            // 
            this.TextBox_Value.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.TextBox_Value.Font = new System.Drawing.Font("Segoe UI", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
            this.TextBox_Value.Location = new System.Drawing.Point(46, 50);
            this.TextBox_Value.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.TextBox_Value.MaxLength = 10;
            this.TextBox_Value.Name = "TextBox_Value";
            this.TextBox_Value.Size = new System.Drawing.Size(164, 25);
            this.TextBox_Value.TabIndex = 1;
            this.TextBox_Value.TextChanged += new System.EventHandler(this.TextBox_Value_TextChanged);
            this.TextBox_Value.Enter += new System.EventHandler(this.TextBox_Value_Enter);
            this.TextBox_Value.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_Value_KeyPress);
            // 
            // PictureBox_Main
            // 
            this.PictureBox_Main.Image = global::Melbetia.Windows.Properties.Resources.ikonka_grubosc_zabudowy;
            this.PictureBox_Main.Location = new System.Drawing.Point(0, 37);
            this.PictureBox_Main.Name = "PictureBox_Main";
            this.PictureBox_Main.Size = new System.Drawing.Size(38, 38);
            this.PictureBox_Main.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PictureBox_Main.TabIndex = 2;
            this.PictureBox_Main.TabStop = false;
            // 
            // NumberFilterControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.PictureBox_Main);
            this.Controls.Add(this.TextBox_Value);
            this.Controls.Add(this.Label_Text);
            this.Name = "NumberFilterControl";
            this.Padding = new System.Windows.Forms.Padding(2, 5, 5, 1);
            this.Size = new System.Drawing.Size(215, 75);
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox_Main)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label Label_Text;
        private SAM.Core.Windows.HintedTextBox TextBox_Value;
        private System.Windows.Forms.PictureBox PictureBox_Main;
    }
}
