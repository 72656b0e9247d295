namespace Melbetia.Windows.Obnero
{
    partial class ObneroSearchForm
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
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
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            PictureBox_Logo = new System.Windows.Forms.PictureBox();
            PictureBox_Top = new System.Windows.Forms.PictureBox();
            Panel_Bottom = new System.Windows.Forms.Panel();
            PictureBox_Email = new System.Windows.Forms.PictureBox();
            FlowLayoutPanel_Main = new System.Windows.Forms.FlowLayoutPanel();
            ObneroPictureButtonControl_SmokeExtractionAndVentilation = new ObneroPictureButtonControl();
            ObneroPictureButtonControl_FireStopping = new ObneroPictureButtonControl();
            ObneroPictureButtonControl_Compartmentation = new ObneroPictureButtonControl();
            ObneroPictureButtonControl_StructuralProtection = new ObneroPictureButtonControl();
            ((System.ComponentModel.ISupportInitialize)PictureBox_Logo).BeginInit();
            ((System.ComponentModel.ISupportInitialize)PictureBox_Top).BeginInit();
            Panel_Bottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)PictureBox_Email).BeginInit();
            FlowLayoutPanel_Main.SuspendLayout();
            SuspendLayout();
            // 
            // PictureBox_Logo
            // 
            PictureBox_Logo.Image = Properties.Resources.logo_Obnero;
            PictureBox_Logo.Location = new System.Drawing.Point(12, 42);
            PictureBox_Logo.Name = "PictureBox_Logo";
            PictureBox_Logo.Size = new System.Drawing.Size(198, 65);
            PictureBox_Logo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            PictureBox_Logo.TabIndex = 5;
            PictureBox_Logo.TabStop = false;
            // 
            // PictureBox_Top
            // 
            PictureBox_Top.Image = Properties.Resources.okno_startowe_belka_gorna;
            PictureBox_Top.Location = new System.Drawing.Point(0, 0);
            PictureBox_Top.Name = "PictureBox_Top";
            PictureBox_Top.Size = new System.Drawing.Size(1266, 89);
            PictureBox_Top.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            PictureBox_Top.TabIndex = 0;
            PictureBox_Top.TabStop = false;
            // 
            // Panel_Bottom
            // 
            Panel_Bottom.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            Panel_Bottom.BackColor = System.Drawing.Color.Transparent;
            Panel_Bottom.BackgroundImage = Properties.Resources.okno_startowe_belka_dolna;
            Panel_Bottom.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            Panel_Bottom.Controls.Add(PictureBox_Email);
            Panel_Bottom.Location = new System.Drawing.Point(0, 785);
            Panel_Bottom.Name = "Panel_Bottom";
            Panel_Bottom.Size = new System.Drawing.Size(1266, 98);
            Panel_Bottom.TabIndex = 3;
            // 
            // PictureBox_Email
            // 
            PictureBox_Email.BackColor = System.Drawing.Color.Transparent;
            PictureBox_Email.Cursor = System.Windows.Forms.Cursors.Hand;
            PictureBox_Email.Image = Properties.Resources.ikonka_email1;
            PictureBox_Email.Location = new System.Drawing.Point(1143, 0);
            PictureBox_Email.Name = "PictureBox_Email";
            PictureBox_Email.Size = new System.Drawing.Size(58, 58);
            PictureBox_Email.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            PictureBox_Email.TabIndex = 2;
            PictureBox_Email.TabStop = false;
            PictureBox_Email.Click += PictureBox_Email_Click;
            // 
            // FlowLayoutPanel_Main
            // 
            FlowLayoutPanel_Main.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            FlowLayoutPanel_Main.Controls.Add(ObneroPictureButtonControl_SmokeExtractionAndVentilation);
            FlowLayoutPanel_Main.Controls.Add(ObneroPictureButtonControl_FireStopping);
            FlowLayoutPanel_Main.Controls.Add(ObneroPictureButtonControl_Compartmentation);
            FlowLayoutPanel_Main.Controls.Add(ObneroPictureButtonControl_StructuralProtection);
            FlowLayoutPanel_Main.Location = new System.Drawing.Point(17, 113);
            FlowLayoutPanel_Main.Name = "FlowLayoutPanel_Main";
            FlowLayoutPanel_Main.Size = new System.Drawing.Size(1222, 656);
            FlowLayoutPanel_Main.TabIndex = 11;
            // 
            // ObneroPictureButtonControl_SmokeExtractionAndVentilation
            // 
            ObneroPictureButtonControl_SmokeExtractionAndVentilation.BackColor = System.Drawing.Color.FromArgb(240, 250, 254);
            ObneroPictureButtonControl_SmokeExtractionAndVentilation.Cursor = System.Windows.Forms.Cursors.Hand;
            ObneroPictureButtonControl_SmokeExtractionAndVentilation.Description = "KANAŁY WENTYLACYJNE I ODDYMIAJĄCE";
            ObneroPictureButtonControl_SmokeExtractionAndVentilation.Font = new System.Drawing.Font("Segoe UI", 7.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
            ObneroPictureButtonControl_SmokeExtractionAndVentilation.Image_1 = Properties.Resources.kanaly_wentylacyjne_ikonka_niebieska;
            ObneroPictureButtonControl_SmokeExtractionAndVentilation.Image_2 = Properties.Resources.kanaly_wentylacyjne_ikonka_biala;
            ObneroPictureButtonControl_SmokeExtractionAndVentilation.Location = new System.Drawing.Point(15, 15);
            ObneroPictureButtonControl_SmokeExtractionAndVentilation.Margin = new System.Windows.Forms.Padding(15);
            ObneroPictureButtonControl_SmokeExtractionAndVentilation.Name = "ObneroPictureButtonControl_SmokeExtractionAndVentilation";
            ObneroPictureButtonControl_SmokeExtractionAndVentilation.Size = new System.Drawing.Size(580, 300);
            ObneroPictureButtonControl_SmokeExtractionAndVentilation.TabIndex = 7;
            ObneroPictureButtonControl_SmokeExtractionAndVentilation.Click += ObneroPictureButtonControl_SmokeExtractionAndVentilation_Click;
            // 
            // ObneroPictureButtonControl_FireStopping
            // 
            ObneroPictureButtonControl_FireStopping.BackColor = System.Drawing.Color.FromArgb(240, 250, 254);
            ObneroPictureButtonControl_FireStopping.Cursor = System.Windows.Forms.Cursors.Hand;
            ObneroPictureButtonControl_FireStopping.Description = "ZABEZPIECZENIE PRZEJŚĆ INSTALACYJNYCH";
            ObneroPictureButtonControl_FireStopping.Font = new System.Drawing.Font("Segoe UI", 7.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
            ObneroPictureButtonControl_FireStopping.Image_1 = Properties.Resources.zabezpieczenie_przejsc_instalacyjnych_ikonka_niebieska;
            ObneroPictureButtonControl_FireStopping.Image_2 = Properties.Resources.zabezpieczenie_przejsc_instalacyjnych_ikonka_biala;
            ObneroPictureButtonControl_FireStopping.Location = new System.Drawing.Point(625, 15);
            ObneroPictureButtonControl_FireStopping.Margin = new System.Windows.Forms.Padding(15);
            ObneroPictureButtonControl_FireStopping.Name = "ObneroPictureButtonControl_FireStopping";
            ObneroPictureButtonControl_FireStopping.Size = new System.Drawing.Size(580, 300);
            ObneroPictureButtonControl_FireStopping.TabIndex = 8;
            ObneroPictureButtonControl_FireStopping.Click += ObneroPictureButtonControl_FireStopping_Click;
            // 
            // ObneroPictureButtonControl_Compartmentation
            // 
            ObneroPictureButtonControl_Compartmentation.BackColor = System.Drawing.Color.FromArgb(240, 250, 254);
            ObneroPictureButtonControl_Compartmentation.Cursor = System.Windows.Forms.Cursors.Hand;
            ObneroPictureButtonControl_Compartmentation.Description = "ZABEZPIECZENIE PRZEGRÓD BUDOWLANYCH";
            ObneroPictureButtonControl_Compartmentation.Font = new System.Drawing.Font("Segoe UI", 7.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
            ObneroPictureButtonControl_Compartmentation.Image_1 = Properties.Resources.zabezpieczenie_przegrod_budowlanych_ikonka_niebieska;
            ObneroPictureButtonControl_Compartmentation.Image_2 = Properties.Resources.zabezpieczenie_przegrod_budowlanych_ikonka_biala;
            ObneroPictureButtonControl_Compartmentation.Location = new System.Drawing.Point(15, 345);
            ObneroPictureButtonControl_Compartmentation.Margin = new System.Windows.Forms.Padding(15);
            ObneroPictureButtonControl_Compartmentation.Name = "ObneroPictureButtonControl_Compartmentation";
            ObneroPictureButtonControl_Compartmentation.Size = new System.Drawing.Size(580, 300);
            ObneroPictureButtonControl_Compartmentation.TabIndex = 9;
            ObneroPictureButtonControl_Compartmentation.Click += ObneroPictureButtonControl_Compartmentation_Click;
            // 
            // ObneroPictureButtonControl_StructuralProtection
            // 
            ObneroPictureButtonControl_StructuralProtection.BackColor = System.Drawing.Color.FromArgb(240, 250, 254);
            ObneroPictureButtonControl_StructuralProtection.Cursor = System.Windows.Forms.Cursors.Hand;
            ObneroPictureButtonControl_StructuralProtection.Description = "ZABEZPIECZENIE KONSTRUKCJI";
            ObneroPictureButtonControl_StructuralProtection.Font = new System.Drawing.Font("Segoe UI", 7.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
            ObneroPictureButtonControl_StructuralProtection.Image_1 = Properties.Resources.zabezpieczenie_konstrukcji_ikonka_niebieska;
            ObneroPictureButtonControl_StructuralProtection.Image_2 = Properties.Resources.zabezpieczenie_konstrukcji_ikonka_biala;
            ObneroPictureButtonControl_StructuralProtection.Location = new System.Drawing.Point(625, 345);
            ObneroPictureButtonControl_StructuralProtection.Margin = new System.Windows.Forms.Padding(15);
            ObneroPictureButtonControl_StructuralProtection.Name = "ObneroPictureButtonControl_StructuralProtection";
            ObneroPictureButtonControl_StructuralProtection.Size = new System.Drawing.Size(580, 300);
            ObneroPictureButtonControl_StructuralProtection.TabIndex = 10;
            ObneroPictureButtonControl_StructuralProtection.Click += ObneroPictureButtonControl_StructuralProtection_Click;
            // 
            // ObneroSearchForm
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            BackColor = System.Drawing.Color.White;
            ClientSize = new System.Drawing.Size(1262, 853);
            Controls.Add(FlowLayoutPanel_Main);
            Controls.Add(PictureBox_Logo);
            Controls.Add(PictureBox_Top);
            Controls.Add(Panel_Bottom);
            DoubleBuffered = true;
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ObneroSearchForm";
            ShowIcon = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "SYSTEMY OBNERO";
            Load += ObneroSearchForm_Load;
            ((System.ComponentModel.ISupportInitialize)PictureBox_Logo).EndInit();
            ((System.ComponentModel.ISupportInitialize)PictureBox_Top).EndInit();
            Panel_Bottom.ResumeLayout(false);
            Panel_Bottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)PictureBox_Email).EndInit();
            FlowLayoutPanel_Main.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion
    }
}
