using System.Drawing;
using System.Windows.Forms;
using Melbetia.Windows;

namespace Melbetia.Windows.Obnero
{
    partial class DuctSuspensionForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            PictureBox_Logo = new System.Windows.Forms.PictureBox();
            PictureBox_Top = new System.Windows.Forms.PictureBox();
            Panel_Bottom = new System.Windows.Forms.Panel();
            PictureBox_Email = new System.Windows.Forms.PictureBox();
            Panel_Main = new System.Windows.Forms.Panel();
            ObneroButtonControl_Off = new ObneroButtonControl();
            ObneroButtonControl_On = new ObneroButtonControl();
            CheckBox_FittingElements = new System.Windows.Forms.CheckBox();
            CheckBox_StraightElements = new System.Windows.Forms.CheckBox();
            Label_Visibility = new System.Windows.Forms.Label();
            RadioButton_Selected = new System.Windows.Forms.RadioButton();
            RadioButton_SelectAll = new System.Windows.Forms.RadioButton();
            ObneroButtonControl_SplitDucts = new ObneroButtonControl();
            Label_Selector = new System.Windows.Forms.Label();
            ObneroButtonControl_SelectDucts = new ObneroButtonControl();
            Label_Description = new System.Windows.Forms.Label();
            Panel_Description = new System.Windows.Forms.Panel();
            SelectablePictureControl_SmokeExtractionAndVentilation = new Melbetia.Windows.SelectablePictureControl();
            ((System.ComponentModel.ISupportInitialize)(PictureBox_Logo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(PictureBox_Top)).BeginInit();
            Panel_Bottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(PictureBox_Email)).BeginInit();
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
            Panel_Bottom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right) | System.Windows.Forms.AnchorStyles.Bottom)));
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
            Panel_Main.Controls.Add(ObneroButtonControl_Off);
            Panel_Main.Controls.Add(ObneroButtonControl_On);
            Panel_Main.Controls.Add(CheckBox_FittingElements);
            Panel_Main.Controls.Add(CheckBox_StraightElements);
            Panel_Main.Controls.Add(Label_Visibility);
            Panel_Main.Controls.Add(RadioButton_Selected);
            Panel_Main.Controls.Add(RadioButton_SelectAll);
            Panel_Main.Controls.Add(ObneroButtonControl_SplitDucts);
            Panel_Main.Controls.Add(Label_Selector);
            Panel_Main.Controls.Add(ObneroButtonControl_SelectDucts);
            Panel_Main.Location = new System.Drawing.Point(226, 183);
            Panel_Main.Name = "Panel_Main";
            Panel_Main.Size = new System.Drawing.Size(424, 596);
            Panel_Main.TabIndex = 6;
            // 
            // ObneroButtonControl_Off
            // 
            ObneroButtonControl_Off.Active = true;
            ObneroButtonControl_Off.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            ObneroButtonControl_Off.BackColor = System.Drawing.Color.FromArgb(72, 162, 230);
            ObneroButtonControl_Off.BackColor_1 = System.Drawing.Color.FromArgb(72, 162, 230);
            ObneroButtonControl_Off.BackColor_2 = System.Drawing.Color.FromArgb(34, 36, 105);
            ObneroButtonControl_Off.Cursor = System.Windows.Forms.Cursors.Hand;
            ObneroButtonControl_Off.Description = "Wyłącz";
            ObneroButtonControl_Off.Font = new System.Drawing.Font("Segoe UI", 7.8F);
            ObneroButtonControl_Off.FontColor_1 = System.Drawing.Color.White;
            ObneroButtonControl_Off.FontColor_2 = System.Drawing.Color.White;
            ObneroButtonControl_Off.ForeColor = System.Drawing.Color.White;
            ObneroButtonControl_Off.Location = new System.Drawing.Point(253, 335);
            ObneroButtonControl_Off.Name = "ObneroButtonControl_Off";
            ObneroButtonControl_Off.Size = new System.Drawing.Size(140, 44);
            ObneroButtonControl_Off.TabIndex = 38;
            ObneroButtonControl_Off.Click += ObneroButtonControl_Off_Click;
            // 
            // ObneroButtonControl_On
            // 
            ObneroButtonControl_On.Active = true;
            ObneroButtonControl_On.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            ObneroButtonControl_On.BackColor = System.Drawing.Color.FromArgb(72, 162, 230);
            ObneroButtonControl_On.BackColor_1 = System.Drawing.Color.FromArgb(72, 162, 230);
            ObneroButtonControl_On.BackColor_2 = System.Drawing.Color.FromArgb(34, 36, 105);
            ObneroButtonControl_On.Cursor = System.Windows.Forms.Cursors.Hand;
            ObneroButtonControl_On.Description = "Włącz";
            ObneroButtonControl_On.Font = new System.Drawing.Font("Segoe UI", 7.8F);
            ObneroButtonControl_On.FontColor_1 = System.Drawing.Color.White;
            ObneroButtonControl_On.FontColor_2 = System.Drawing.Color.White;
            ObneroButtonControl_On.ForeColor = System.Drawing.Color.White;
            ObneroButtonControl_On.Location = new System.Drawing.Point(95, 335);
            ObneroButtonControl_On.Name = "ObneroButtonControl_On";
            ObneroButtonControl_On.Size = new System.Drawing.Size(140, 44);
            ObneroButtonControl_On.TabIndex = 37;
            ObneroButtonControl_On.Click += ObneroButtonControl_On_Click;
            // 
            // CheckBox_FittingElements
            // 
            CheckBox_FittingElements.AutoSize = true;
            CheckBox_FittingElements.Checked = true;
            CheckBox_FittingElements.CheckState = System.Windows.Forms.CheckState.Checked;
            CheckBox_FittingElements.Location = new System.Drawing.Point(95, 446);
            CheckBox_FittingElements.Name = "CheckBox_FittingElements";
            CheckBox_FittingElements.Size = new System.Drawing.Size(119, 20);
            CheckBox_FittingElements.TabIndex = 36;
            CheckBox_FittingElements.Text = "Zmień kształtki";
            CheckBox_FittingElements.UseVisualStyleBackColor = true;
            // 
            // CheckBox_StraightElements
            // 
            CheckBox_StraightElements.AutoSize = true;
            CheckBox_StraightElements.Checked = true;
            CheckBox_StraightElements.CheckState = System.Windows.Forms.CheckState.Checked;
            CheckBox_StraightElements.Location = new System.Drawing.Point(95, 405);
            CheckBox_StraightElements.Name = "CheckBox_StraightElements";
            CheckBox_StraightElements.Size = new System.Drawing.Size(153, 20);
            CheckBox_StraightElements.TabIndex = 35;
            CheckBox_StraightElements.Text = "Zmień proste odcinki";
            CheckBox_StraightElements.UseVisualStyleBackColor = true;
            // 
            // Label_Visibility
            // 
            Label_Visibility.AutoSize = true;
            Label_Visibility.Font = new System.Drawing.Font("Segoe UI", 7.8F);
            Label_Visibility.ForeColor = System.Drawing.Color.Gray;
            Label_Visibility.Location = new System.Drawing.Point(27, 283);
            Label_Visibility.Name = "Label_Visibility";
            Label_Visibility.Size = new System.Drawing.Size(78, 17);
            Label_Visibility.TabIndex = 34;
            Label_Visibility.Text = "Widoczność";
            // 
            // RadioButton_Selected
            // 
            RadioButton_Selected.AutoSize = true;
            RadioButton_Selected.Location = new System.Drawing.Point(95, 204);
            RadioButton_Selected.Name = "RadioButton_Selected";
            RadioButton_Selected.Size = new System.Drawing.Size(174, 20);
            RadioButton_Selected.TabIndex = 33;
            RadioButton_Selected.Text = "Tylko wybrane elementy";
            RadioButton_Selected.UseVisualStyleBackColor = true;
            RadioButton_Selected.CheckedChanged += RadioButton_Selected_CheckedChanged;
            // 
            // RadioButton_SelectAll
            // 
            RadioButton_SelectAll.AutoSize = true;
            RadioButton_SelectAll.Checked = true;
            RadioButton_SelectAll.Location = new System.Drawing.Point(95, 165);
            RadioButton_SelectAll.Name = "RadioButton_SelectAll";
            RadioButton_SelectAll.Size = new System.Drawing.Size(207, 20);
            RadioButton_SelectAll.TabIndex = 32;
            RadioButton_SelectAll.TabStop = true;
            RadioButton_SelectAll.Text = "Wszystkie elementy w modelu";
            RadioButton_SelectAll.UseVisualStyleBackColor = true;
            RadioButton_SelectAll.CheckedChanged += RadioButton_SelectAll_CheckedChanged;
            // 
            // ObneroButtonControl_SplitDucts
            // 
            ObneroButtonControl_SplitDucts.Active = true;
            ObneroButtonControl_SplitDucts.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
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
            ObneroButtonControl_SplitDucts.Click += ObneroButtonControl_ChangeSuspension_Click;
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
            ObneroButtonControl_SelectDucts.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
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
            ObneroButtonControl_SelectDucts.Click += ObneroButtonControl_SelectSuspensionInstances_Click;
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
            Label_Description.Text = "Zmień widoczność zawiesi istniejących rodzin Obnero";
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
            // DuctSuspensionForm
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
            Name = "DuctSuspensionForm";
            ShowIcon = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "SYSTEMY OBNERO";
            Load += DuctSuspensionForm_Load;
            ((System.ComponentModel.ISupportInitialize)(PictureBox_Logo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(PictureBox_Top)).EndInit();
            Panel_Bottom.ResumeLayout(false);
            Panel_Bottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(PictureBox_Email)).EndInit();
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
        private Melbetia.Windows.SelectablePictureControl SelectablePictureControl_SmokeExtractionAndVentilation;
        private System.Windows.Forms.Label Label_Description;
        private System.Windows.Forms.Panel Panel_Description;
        private System.Windows.Forms.Label Label_Selector;
        private ObneroButtonControl ObneroButtonControl_SplitDucts;
        private System.Windows.Forms.RadioButton RadioButton_Selected;
        private System.Windows.Forms.RadioButton RadioButton_SelectAll;
        private System.Windows.Forms.CheckBox CheckBox_FittingElements;
        private System.Windows.Forms.CheckBox CheckBox_StraightElements;
        private System.Windows.Forms.Label Label_Visibility;
        private ObneroButtonControl ObneroButtonControl_Off;
        private ObneroButtonControl ObneroButtonControl_On;
    }
}
