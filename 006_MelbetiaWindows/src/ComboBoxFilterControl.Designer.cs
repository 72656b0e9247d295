namespace Melbetia.Windows
{
    partial class ComboBoxFilterControl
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
            this.ComboBox_Values = new System.Windows.Forms.ComboBox();
            this.PictureBox_Main = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox_Main)).BeginInit();
            this.SuspendLayout();
            // 
            // Label_Text
            // 
            this.Label_Text.Font = new System.Drawing.Font("Segoe UI", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
            this.Label_Text.Location = new System.Drawing.Point(2, -2);
            this.Label_Text.Name = "Label_Text";
            this.Label_Text.Size = new System.Drawing.Size(205, 40);
            this.Label_Text.TabIndex = 0;
            this.Label_Text.Text = "Text";
            this.Label_Text.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // ComboBox_Values
            // 
            this.ComboBox_Values.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ComboBox_Values.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBox_Values.Font = new System.Drawing.Font("Calibri", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
            this.ComboBox_Values.FormattingEnabled = true;
            this.ComboBox_Values.Location = new System.Drawing.Point(46, 51);
            this.ComboBox_Values.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.ComboBox_Values.Name = "ComboBox_Values";
            this.ComboBox_Values.Size = new System.Drawing.Size(164, 23);
            this.ComboBox_Values.TabIndex = 2;
            this.ComboBox_Values.SelectedIndexChanged += new System.EventHandler(this.ComboBox_Values_SelectedIndexChanged);
            // 
            // PictureBox_Main
            // 
            this.PictureBox_Main.Location = new System.Drawing.Point(0, 37);
            this.PictureBox_Main.Name = "PictureBox_Main";
            this.PictureBox_Main.Size = new System.Drawing.Size(38, 38);
            this.PictureBox_Main.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PictureBox_Main.TabIndex = 3;
            this.PictureBox_Main.TabStop = false;
            // 
            // ComboBoxFilterControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.PictureBox_Main);
            this.Controls.Add(this.ComboBox_Values);
            this.Controls.Add(this.Label_Text);
            this.Name = "ComboBoxFilterControl";
            this.Padding = new System.Windows.Forms.Padding(2, 5, 5, 1);
            this.Size = new System.Drawing.Size(215, 75);
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox_Main)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label Label_Text;
        private System.Windows.Forms.ComboBox ComboBox_Values;
        private System.Windows.Forms.PictureBox PictureBox_Main;
    }
}
