namespace Melbetia.Windows.Obnero
{
    partial class SplitDuctsForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            PictureBox_Logo = new System.Windows.Forms.PictureBox();
            PictureBox_Top = new System.Windows.Forms.PictureBox();
            Panel_Bottom = new System.Windows.Forms.Panel();
            PictureBox_Email = new System.Windows.Forms.PictureBox();
            Panel_Main = new System.Windows.Forms.Panel();
            ObneroButtonControl_SplitDucts = new ObneroButtonControl();
            Label_Remove = new System.Windows.Forms.Label();
            ComboBox_Remove = new System.Windows.Forms.ComboBox();
            TextBox_Length = new System.Windows.Forms.TextBox();
            ObneroButtonControl_SelectSurface = new ObneroButtonControl();
            Label_Selector = new System.Windows.Forms.Label();
            ObneroButtonControl_SelectDucts = new ObneroButtonControl();
            ComboBox_Ducts = new System.Windows.Forms.ComboBox();
            Label_Length = new System.Windows.Forms.Label();
            Label_Description = new System.Windows.Forms.Label();
            Panel_Description = new System.Windows.Forms.Panel();
            SelectablePictureControl_SmokeExtractionAndVentilation = new Melbetia.Windows.SelectablePictureControl();
            ((System.ComponentModel.ISupportInitialize)PictureBox_Logo).BeginInit();
            ((System.ComponentModel.ISupportInitialize)PictureBox_Top).BeginInit();
            Panel_Bottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)PictureBox_Email).BeginInit();
            Panel_Main.SuspendLayout();
            Panel_Description.SuspendLayout();
            SuspendLayout();
            // 
            // PictureBox_Logo
            // 
            PictureBox_Logo.Image = Properties.Resources.logo_Obnero;
            PictureBox_Logo.Location = new System.Drawing.Point(12, 42);
            PictureBox_Logo.Name = "PictureBox_Logo";
            PictureBox_Logo.Size = new System.Drawing.Size(198, 65);
            PictureBox_Logo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            PictureBox_Logo.TabIndex = 5;
            PictureBox_Logo.TabStop = false;
            // 
            // PictureBox_Top
            // 
            PictureBox_Top.Image = Properties.Resources.okno_startowe_belka_gorna;
            PictureBox_Top.Location = new System.Drawing.Point(-583, 0);
            PictureBox_Top.Name = "PictureBox_Top";
            PictureBox_Top.Size = new System.Drawing.Size(1266, 89);
            PictureBox_Top.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            PictureBox_Top.TabIndex = 0;
            PictureBox_Top.TabStop = false;
            // 
            // Panel_Bottom
            // 
            Panel_Bottom.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            Panel_Bottom.BackColor = System.Drawing.Color.Transparent;
            Panel_Bottom.BackgroundImage = Properties.Resources.okno_startowe_belka_dolna;
            Panel_Bottom.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            Panel_Bottom.Controls.Add(PictureBox_Email);
            Panel_Bottom.Location = new System.Drawing.Point(0, 785);
            Panel_Bottom.Name = "Panel_Bottom";
            Panel_Bottom.Size = new System.Drawing.Size(1166, 98);
            Panel_Bottom.TabIndex = 3;
            // 
            // PictureBox_Email
            // 
            PictureBox_Email.BackColor = System.Drawing.Color.Transparent;
            PictureBox_Email.Cursor = System.Windows.Forms.Cursors.Hand;
            PictureBox_Email.Image = Properties.Resources.ikonka_email1;
            PictureBox_Email.Location = new System.Drawing.Point(612, 0);
            PictureBox_Email.Name = "PictureBox_Email";
            PictureBox_Email.Size = new System.Drawing.Size(58, 58);
            PictureBox_Email.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            PictureBox_Email.TabIndex = 2;
            PictureBox_Email.TabStop = false;
            PictureBox_Email.Click += PictureBox_Email_Click;
            // 
            // Panel_Main
            // 
            Panel_Main.BackColor = System.Drawing.Color.FromArgb(240, 250, 254);
            Panel_Main.Controls.Add(ObneroButtonControl_SplitDucts);
            Panel_Main.Controls.Add(Label_Remove);
            Panel_Main.Controls.Add(ComboBox_Remove);
            Panel_Main.Controls.Add(TextBox_Length);
            Panel_Main.Controls.Add(ObneroButtonControl_SelectSurface);
            Panel_Main.Controls.Add(Label_Selector);
            Panel_Main.Controls.Add(ObneroButtonControl_SelectDucts);
            Panel_Main.Controls.Add(ComboBox_Ducts);
            Panel_Main.Controls.Add(Label_Length);
            Panel_Main.Location = new System.Drawing.Point(226, 183);
            Panel_Main.Name = "Panel_Main";
            Panel_Main.Size = new System.Drawing.Size(424, 596);
            Panel_Main.TabIndex = 6;
            // 
            // ObneroButtonControl_SplitDucts
            // 
            ObneroButtonControl_SplitDucts.Active = true;
            ObneroButtonControl_SplitDucts.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            ObneroButtonControl_SplitDucts.BackColor = System.Drawing.Color.FromArgb(72, 162, 230);
            ObneroButtonControl_SplitDucts.BackColor_1 = System.Drawing.Color.FromArgb(72, 162, 230);
            ObneroButtonControl_SplitDucts.BackColor_2 = System.Drawing.Color.FromArgb(34, 36, 105);
            ObneroButtonControl_SplitDucts.Cursor = System.Windows.Forms.Cursors.Hand;
            ObneroButtonControl_SplitDucts.Description = "ZMIEŃ KANAŁ/KANAŁY";
            ObneroButtonControl_SplitDucts.Font = new System.Drawing.Font("Segoe UI", 7.8F);
            ObneroButtonControl_SplitDucts.FontColor_1 = System.Drawing.Color.White;
            ObneroButtonControl_SplitDucts.FontColor_2 = System.Drawing.Color.White;
            ObneroButtonControl_SplitDucts.ForeColor = System.Drawing.Color.White;
            ObneroButtonControl_SplitDucts.Location = new System.Drawing.Point(0, 552);
            ObneroButtonControl_SplitDucts.Name = "ObneroButtonControl_SplitDucts";
            ObneroButtonControl_SplitDucts.Size = new System.Drawing.Size(424, 44);
            ObneroButtonControl_SplitDucts.TabIndex = 31;
            ObneroButtonControl_SplitDucts.Click += ObneroButtonControl_SplitDucts_Click;
            // 
            // Label_Remove
            // 
            Label_Remove.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            Label_Remove.AutoSize = true;
            Label_Remove.Font = new System.Drawing.Font("Segoe UI", 7.8F);
            Label_Remove.ForeColor = System.Drawing.Color.Black;
            Label_Remove.Location = new System.Drawing.Point(91, 392);
            Label_Remove.Name = "Label_Remove";
            Label_Remove.Size = new System.Drawing.Size(196, 17);
            Label_Remove.TabIndex = 30;
            Label_Remove.Text = "USUŃ ODCINEK PO KONWERSJI";
            // 
            // ComboBox_Remove
            // 
            ComboBox_Remove.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            ComboBox_Remove.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            ComboBox_Remove.FormattingEnabled = true;
            ComboBox_Remove.Location = new System.Drawing.Point(95, 414);
            ComboBox_Remove.Name = "ComboBox_Remove";
            ComboBox_Remove.Size = new System.Drawing.Size(298, 24);
            ComboBox_Remove.TabIndex = 29;
            // 
            // TextBox_Length
            // 
            TextBox_Length.Font = new System.Drawing.Font("Segoe UI", 7.8F);
            TextBox_Length.Location = new System.Drawing.Point(95, 322);
            TextBox_Length.Name = "TextBox_Length";
            TextBox_Length.Size = new System.Drawing.Size(298, 25);
            TextBox_Length.TabIndex = 28;
            TextBox_Length.Text = "1200";
            // 
            // ObneroButtonControl_SelectSurface
            // 
            ObneroButtonControl_SelectSurface.Active = true;
            ObneroButtonControl_SelectSurface.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            ObneroButtonControl_SelectSurface.BackColor = System.Drawing.Color.FromArgb(72, 162, 230);
            ObneroButtonControl_SelectSurface.BackColor_1 = System.Drawing.Color.FromArgb(72, 162, 230);
            ObneroButtonControl_SelectSurface.BackColor_2 = System.Drawing.Color.FromArgb(34, 36, 105);
            ObneroButtonControl_SelectSurface.Cursor = System.Windows.Forms.Cursors.Hand;
            ObneroButtonControl_SelectSurface.Description = "WYBIERZ POWIERZCHNIE";
            ObneroButtonControl_SelectSurface.Font = new System.Drawing.Font("Segoe UI", 7.8F);
            ObneroButtonControl_SelectSurface.FontColor_1 = System.Drawing.Color.White;
            ObneroButtonControl_SelectSurface.FontColor_2 = System.Drawing.Color.White;
            ObneroButtonControl_SelectSurface.ForeColor = System.Drawing.Color.White;
            ObneroButtonControl_SelectSurface.Location = new System.Drawing.Point(95, 216);
            ObneroButtonControl_SelectSurface.Name = "ObneroButtonControl_SelectSurface";
            ObneroButtonControl_SelectSurface.Size = new System.Drawing.Size(298, 44);
            ObneroButtonControl_SelectSurface.TabIndex = 27;
            ObneroButtonControl_SelectSurface.Click += ObneroButtonControl_SelectSurface_Click;
            // 
            // Label_Selector
            // 
            Label_Selector.AutoSize = true;
            Label_Selector.Font = new System.Drawing.Font("Segoe UI", 7.8F);
            Label_Selector.ForeColor = System.Drawing.Color.Gray;
            Label_Selector.Location = new System.Drawing.Point(27, 55);
            Label_Selector.Name = "Label_Selector";
            Label_Selector.Size = new System.Drawing.Size(55, 17);
            Label_Selector.TabIndex = 26;
            Label_Selector.Text = "Selektor";
            // 
            // ObneroButtonControl_SelectDucts
            // 
            ObneroButtonControl_SelectDucts.Active = true;
            ObneroButtonControl_SelectDucts.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            ObneroButtonControl_SelectDucts.BackColor = System.Drawing.Color.FromArgb(72, 162, 230);
            ObneroButtonControl_SelectDucts.BackColor_1 = System.Drawing.Color.FromArgb(72, 162, 230);
            ObneroButtonControl_SelectDucts.BackColor_2 = System.Drawing.Color.FromArgb(34, 36, 105);
            ObneroButtonControl_SelectDucts.Cursor = System.Windows.Forms.Cursors.Hand;
            ObneroButtonControl_SelectDucts.Description = "WYBIERZ KANAŁ/KANAŁY";
            ObneroButtonControl_SelectDucts.Font = new System.Drawing.Font("Segoe UI", 7.8F);
            ObneroButtonControl_SelectDucts.FontColor_1 = System.Drawing.Color.White;
            ObneroButtonControl_SelectDucts.FontColor_2 = System.Drawing.Color.White;
            ObneroButtonControl_SelectDucts.ForeColor = System.Drawing.Color.White;
            ObneroButtonControl_SelectDucts.Location = new System.Drawing.Point(95, 100);
            ObneroButtonControl_SelectDucts.Name = "ObneroButtonControl_SelectDucts";
            ObneroButtonControl_SelectDucts.Size = new System.Drawing.Size(298, 44);
            ObneroButtonControl_SelectDucts.TabIndex = 25;
            ObneroButtonControl_SelectDucts.Click += ObneroButtonControl_SelectDucts_Click;
            // 
            // ComboBox_Ducts
            // 
            ComboBox_Ducts.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            ComboBox_Ducts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            ComboBox_Ducts.FormattingEnabled = true;
            ComboBox_Ducts.Location = new System.Drawing.Point(95, 150);
            ComboBox_Ducts.Name = "ComboBox_Ducts";
            ComboBox_Ducts.Size = new System.Drawing.Size(298, 24);
            ComboBox_Ducts.TabIndex = 23;
            // 
            // Label_Length
            // 
            Label_Length.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            Label_Length.AutoSize = true;
            Label_Length.Font = new System.Drawing.Font("Segoe UI", 7.8F);
            Label_Length.ForeColor = System.Drawing.Color.Black;
            Label_Length.Location = new System.Drawing.Point(91, 300);
            Label_Length.Name = "Label_Length";
            Label_Length.Size = new System.Drawing.Size(160, 17);
            Label_Length.TabIndex = 24;
            Label_Length.Text = "DŁUGOŚĆ ODCINKA [mm]";
            // 
            // Label_Description
            // 
            Label_Description.Dock = System.Windows.Forms.DockStyle.Fill;
            Label_Description.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
            Label_Description.ForeColor = System.Drawing.Color.White;
            Label_Description.Location = new System.Drawing.Point(0, 0);
            Label_Description.Name = "Label_Description";
            Label_Description.Size = new System.Drawing.Size(334, 59);
            Label_Description.TabIndex = 26;
            Label_Description.Text = "Zmień odcinki proste kanałów na prefabrykowane";
            // 
            // Panel_Description
            // 
            Panel_Description.BackColor = System.Drawing.Color.FromArgb(34, 36, 105);
            Panel_Description.Controls.Add(Label_Description);
            Panel_Description.Location = new System.Drawing.Point(191, 157);
            Panel_Description.Name = "Panel_Description";
            Panel_Description.Size = new System.Drawing.Size(334, 59);
            Panel_Description.TabIndex = 13;
            // 
            // SelectablePictureControl_SmokeExtractionAndVentilation
            // 
            SelectablePictureControl_SmokeExtractionAndVentilation.BackColor = System.Drawing.Color.White;
            SelectablePictureControl_SmokeExtractionAndVentilation.BackColor_1 = System.Drawing.Color.White;
            SelectablePictureControl_SmokeExtractionAndVentilation.BackColor_2 = System.Drawing.Color.FromArgb(34, 36, 105);
            SelectablePictureControl_SmokeExtractionAndVentilation.Cursor = System.Windows.Forms.Cursors.Hand;
            SelectablePictureControl_SmokeExtractionAndVentilation.Image_1 = Properties.Resources.kanaly_wentylacyjne_ikonka_niebieska;
            SelectablePictureControl_SmokeExtractionAndVentilation.Image_2 = Properties.Resources.kanaly_wentylacyjne_ikonka_biala;
            SelectablePictureControl_SmokeExtractionAndVentilation.ImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            SelectablePictureControl_SmokeExtractionAndVentilation.Location = new System.Drawing.Point(12, 133);
            SelectablePictureControl_SmokeExtractionAndVentilation.Name = "SelectablePictureControl_SmokeExtractionAndVentilation";
            SelectablePictureControl_SmokeExtractionAndVentilation.Selected = false;
            SelectablePictureControl_SmokeExtractionAndVentilation.Size = new System.Drawing.Size(198, 100);
            SelectablePictureControl_SmokeExtractionAndVentilation.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            SelectablePictureControl_SmokeExtractionAndVentilation.TabIndex = 12;
            // 
            // SplitDuctsForm
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            BackColor = System.Drawing.Color.White;
            ClientSize = new System.Drawing.Size(682, 853);
            Controls.Add(Panel_Description);
            Controls.Add(SelectablePictureControl_SmokeExtractionAndVentilation);
            Controls.Add(Panel_Main);
            Controls.Add(PictureBox_Logo);
            Controls.Add(PictureBox_Top);
            Controls.Add(Panel_Bottom);
            DoubleBuffered = true;
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SplitDuctsForm";
            ShowIcon = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "SYSTEMY OBNERO";
            Load += SplitDuctsForm_Load;
            ((System.ComponentModel.ISupportInitialize)PictureBox_Logo).EndInit();
            ((System.ComponentModel.ISupportInitialize)PictureBox_Top).EndInit();
            Panel_Bottom.ResumeLayout(false);
            Panel_Bottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)PictureBox_Email).EndInit();
            Panel_Main.ResumeLayout(false);
            Panel_Main.PerformLayout();
            Panel_Description.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();

        }
        #endregion

        private System.Windows.Forms.PictureBox PictureBox_Top;
        private System.Windows.Forms.PictureBox PictureBox_Email;
        private System.Windows.Forms.Panel Panel_Bottom;
        private System.Windows.Forms.PictureBox PictureBox_Logo;
        private System.Windows.Forms.Panel Panel_Main;
        private ObneroButtonControl ObneroButtonControl_SelectDucts;
        private System.Windows.Forms.ComboBox ComboBox_Ducts;
        private System.Windows.Forms.Label Label_Length;
        private SelectablePictureControl SelectablePictureControl_SmokeExtractionAndVentilation;
        private System.Windows.Forms.Label Label_Description;
        private System.Windows.Forms.Panel Panel_Description;
        private System.Windows.Forms.Label Label_Selector;
        private System.Windows.Forms.TextBox TextBox_Length;
        private ObneroButtonControl ObneroButtonControl_SelectSurface;
        private ObneroButtonControl ObneroButtonControl_SplitDucts;
        private System.Windows.Forms.Label Label_Remove;
        private System.Windows.Forms.ComboBox ComboBox_Remove;
    }
}
