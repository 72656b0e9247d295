namespace Melbetia.Windows.Obnero
{
    partial class ObneroSmokeExtractionAndVentilationControl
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ObneroSmokeExtractionAndVentilationGroupControl));
            this.SplitContainer_Main = new System.Windows.Forms.SplitContainer();
            this.SplitContainer_Left = new System.Windows.Forms.SplitContainer();
            this.Panel_Split = new System.Windows.Forms.Panel();
            this.Label_SelectPrometDuctType_Left = new System.Windows.Forms.Label();
            this.Label_ObneroSmokeExtractionAndVentilationCategory = new System.Windows.Forms.Label();
            this.ComboBox_ObneroDuctType_Left = new System.Windows.Forms.ComboBox();
            this.ComboBox_ObneroSmokeExtractionAndVentilationCategory = new System.Windows.Forms.ComboBox();
            this.SplitContainer_Right = new System.Windows.Forms.SplitContainer();
            this.Label_SelectObneroDuctType_Right = new System.Windows.Forms.Label();
            this.ComboBox_ObneroDuctType_Right = new System.Windows.Forms.ComboBox();
            this.ObneroSmokeExtractionAndVentilationGroupControl_Left = new Melbetia.Windows.Obnero.ObneroSmokeExtractionAndVentilationGroupControl();
            this.ObneroSmokeExtractionAndVentilationGroupControl_Right = new Melbetia.Windows.Obnero.ObneroSmokeExtractionAndVentilationGroupControl();
            ((System.ComponentModel.ISupportInitialize)(this.SplitContainer_Main)).BeginInit();
            this.SplitContainer_Main.Panel1.SuspendLayout();
            this.SplitContainer_Main.Panel2.SuspendLayout();
            this.SplitContainer_Main.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SplitContainer_Left)).BeginInit();
            this.SplitContainer_Left.Panel1.SuspendLayout();
            this.SplitContainer_Left.Panel2.SuspendLayout();
            this.SplitContainer_Left.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SplitContainer_Right)).BeginInit();
            this.SplitContainer_Right.Panel1.SuspendLayout();
            this.SplitContainer_Right.Panel2.SuspendLayout();
            this.SplitContainer_Right.SuspendLayout();
            this.SuspendLayout();
            // 
            // SplitContainer_Main
            // 
            this.SplitContainer_Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SplitContainer_Main.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.SplitContainer_Main.IsSplitterFixed = true;
            this.SplitContainer_Main.Location = new System.Drawing.Point(0, 0);
            this.SplitContainer_Main.Name = "SplitContainer_Main";
            // 
            // SplitContainer_Main.Panel1
            // 
            this.SplitContainer_Main.Panel1.Controls.Add(this.Panel_Split);
            this.SplitContainer_Main.Panel1.Controls.Add(this.SplitContainer_Left);
            // 
            // SplitContainer_Main.Panel2
            // 
            this.SplitContainer_Main.Panel2.Controls.Add(this.SplitContainer_Right);
            this.SplitContainer_Main.Size = new System.Drawing.Size(1180, 710);
            this.SplitContainer_Main.SplitterDistance = 590;
            this.SplitContainer_Main.TabIndex = 5;
            // 
            // SplitContainer_Left
            // 
            this.SplitContainer_Left.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.SplitContainer_Left.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.SplitContainer_Left.IsSplitterFixed = true;
            this.SplitContainer_Left.Location = new System.Drawing.Point(0, 0);
            this.SplitContainer_Left.Name = "SplitContainer_Left";
            this.SplitContainer_Left.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // SplitContainer_Left.Panel1
            // 
            this.SplitContainer_Left.Panel1.Controls.Add(this.Label_SelectPrometDuctType_Left);
            this.SplitContainer_Left.Panel1.Controls.Add(this.Label_ObneroSmokeExtractionAndVentilationCategory);
            this.SplitContainer_Left.Panel1.Controls.Add(this.ComboBox_ObneroDuctType_Left);
            this.SplitContainer_Left.Panel1.Controls.Add(this.ComboBox_ObneroSmokeExtractionAndVentilationCategory);
            // 
            // SplitContainer_Left.Panel2
            // 
            this.SplitContainer_Left.Panel2.Controls.Add(this.ObneroSmokeExtractionAndVentilationGroupControl_Left);
            this.SplitContainer_Left.Size = new System.Drawing.Size(576, 656);
            this.SplitContainer_Left.SplitterDistance = 80;
            this.SplitContainer_Left.TabIndex = 0;
            // 
            // Panel_Split
            // 
            this.Panel_Split.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Panel_Split.BackColor = System.Drawing.Color.White;
            this.Panel_Split.Location = new System.Drawing.Point(580, 0);
            this.Panel_Split.Name = "Panel_Split";
            this.Panel_Split.Size = new System.Drawing.Size(10, 733);
            this.Panel_Split.TabIndex = 1;
            // 
            // Label_SelectPrometDuctType_Left
            // 
            this.Label_SelectPrometDuctType_Left.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Label_SelectPrometDuctType_Left.Font = new System.Drawing.Font("Segoe UI", 7.2F);
            this.Label_SelectPrometDuctType_Left.Location = new System.Drawing.Point(201, 5);
            this.Label_SelectPrometDuctType_Left.Name = "Label_SelectPrometDuctType_Left";
            this.Label_SelectPrometDuctType_Left.Size = new System.Drawing.Size(126, 28);
            this.Label_SelectPrometDuctType_Left.TabIndex = 11;
            this.Label_SelectPrometDuctType_Left.Text = "Wybierz wariant";
            this.Label_SelectPrometDuctType_Left.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label_ObneroSmokeExtractionAndVentilationCategory
            // 
            this.Label_ObneroSmokeExtractionAndVentilationCategory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Label_ObneroSmokeExtractionAndVentilationCategory.Font = new System.Drawing.Font("Segoe UI", 7.2F);
            this.Label_ObneroSmokeExtractionAndVentilationCategory.Location = new System.Drawing.Point(3, 5);
            this.Label_ObneroSmokeExtractionAndVentilationCategory.Name = "Label_ObneroSmokeExtractionAndVentilationCategory";
            this.Label_ObneroSmokeExtractionAndVentilationCategory.Size = new System.Drawing.Size(126, 28);
            this.Label_ObneroSmokeExtractionAndVentilationCategory.TabIndex = 10;
            this.Label_ObneroSmokeExtractionAndVentilationCategory.Text = "Wybierz system";
            this.Label_ObneroSmokeExtractionAndVentilationCategory.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ComboBox_ObneroDuctType_Left
            // 
            this.ComboBox_ObneroDuctType_Left.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBox_ObneroDuctType_Left.DropDownWidth = 250;
            this.ComboBox_ObneroDuctType_Left.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.ComboBox_ObneroDuctType_Left.FormattingEnabled = true;
            this.ComboBox_ObneroDuctType_Left.Location = new System.Drawing.Point(205, 36);
            this.ComboBox_ObneroDuctType_Left.Name = "ComboBox_ObneroDuctType_Left";
            this.ComboBox_ObneroDuctType_Left.Size = new System.Drawing.Size(220, 28);
            this.ComboBox_ObneroDuctType_Left.TabIndex = 1;
            this.ComboBox_ObneroDuctType_Left.SelectedIndexChanged += new System.EventHandler(this.ComboBox_ObneroDuctType_Left_SelectedIndexChanged);
            // 
            // ComboBox_ObneroSmokeExtractionAndVentilationCategory
            // 
            this.ComboBox_ObneroSmokeExtractionAndVentilationCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBox_ObneroSmokeExtractionAndVentilationCategory.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.ComboBox_ObneroSmokeExtractionAndVentilationCategory.FormattingEnabled = true;
            this.ComboBox_ObneroSmokeExtractionAndVentilationCategory.Location = new System.Drawing.Point(3, 36);
            this.ComboBox_ObneroSmokeExtractionAndVentilationCategory.Name = "ComboBox_ObneroSmokeExtractionAndVentilationCategory";
            this.ComboBox_ObneroSmokeExtractionAndVentilationCategory.Size = new System.Drawing.Size(180, 28);
            this.ComboBox_ObneroSmokeExtractionAndVentilationCategory.TabIndex = 0;
            this.ComboBox_ObneroSmokeExtractionAndVentilationCategory.SelectedIndexChanged += new System.EventHandler(this.ComboBox_ObneroSmokeExtractionAndVentilationCategory_SelectedIndexChanged);
            // 
            // SplitContainer_Right
            // 
            this.SplitContainer_Right.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SplitContainer_Right.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.SplitContainer_Right.IsSplitterFixed = true;
            this.SplitContainer_Right.Location = new System.Drawing.Point(0, 0);
            this.SplitContainer_Right.Name = "SplitContainer_Right";
            this.SplitContainer_Right.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // SplitContainer_Right.Panel1
            // 
            this.SplitContainer_Right.Panel1.Controls.Add(this.Label_SelectObneroDuctType_Right);
            this.SplitContainer_Right.Panel1.Controls.Add(this.ComboBox_ObneroDuctType_Right);
            // 
            // SplitContainer_Right.Panel2
            // 
            this.SplitContainer_Right.Panel2.Controls.Add(this.ObneroSmokeExtractionAndVentilationGroupControl_Right);
            this.SplitContainer_Right.Size = new System.Drawing.Size(586, 710);
            this.SplitContainer_Right.SplitterDistance = 80;
            this.SplitContainer_Right.TabIndex = 0;
            // 
            // Label_SelectObneroDuctType_Right
            // 
            this.Label_SelectObneroDuctType_Right.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Label_SelectObneroDuctType_Right.Font = new System.Drawing.Font("Segoe UI", 7.2F);
            this.Label_SelectObneroDuctType_Right.Location = new System.Drawing.Point(4, 5);
            this.Label_SelectObneroDuctType_Right.Name = "Label_SelectObneroDuctType_Right";
            this.Label_SelectObneroDuctType_Right.Size = new System.Drawing.Size(257, 28);
            this.Label_SelectObneroDuctType_Right.TabIndex = 12;
            this.Label_SelectObneroDuctType_Right.Text = "Wybierz wariant";
            this.Label_SelectObneroDuctType_Right.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ComboBox_ObneroDuctType_Right
            // 
            this.ComboBox_ObneroDuctType_Right.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBox_ObneroDuctType_Right.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.ComboBox_ObneroDuctType_Right.FormattingEnabled = true;
            this.ComboBox_ObneroDuctType_Right.Location = new System.Drawing.Point(4, 36);
            this.ComboBox_ObneroDuctType_Right.Name = "ComboBox_ObneroDuctType_Right";
            this.ComboBox_ObneroDuctType_Right.Size = new System.Drawing.Size(220, 28);
            this.ComboBox_ObneroDuctType_Right.TabIndex = 2;
            this.ComboBox_ObneroDuctType_Right.SelectedIndexChanged += new System.EventHandler(this.ComboBox_ObneroDuctType_Right_SelectedIndexChanged);
            // 
            // ObneroSmokeExtractionAndVentilationGroupControl_Left
            // 
            this.ObneroSmokeExtractionAndVentilationGroupControl_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(250)))), ((int)(((byte)(254)))));
            this.ObneroSmokeExtractionAndVentilationGroupControl_Left.CertificationLink = null;
            this.ObneroSmokeExtractionAndVentilationGroupControl_Left.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ObneroSmokeExtractionAndVentilationGroupControl_Left.Font = new System.Drawing.Font("Segoe UI", 7.8F);
            this.ObneroSmokeExtractionAndVentilationGroupControl_Left.Location = new System.Drawing.Point(0, 0);
            this.ObneroSmokeExtractionAndVentilationGroupControl_Left.Name = "ObneroSmokeExtractionAndVentilationGroupControl_Left";
            this.ObneroSmokeExtractionAndVentilationGroupControl_Left.PerformanceDeclarationLink = null;
            this.ObneroSmokeExtractionAndVentilationGroupControl_Left.ObneroDuctType = Melbetia.Core.Obnero.ObneroDuctType.Undefined;
            this.ObneroSmokeExtractionAndVentilationGroupControl_Left.ObneroSmokeExtractionAndVentilationCategory = Melbetia.Core.Obnero.ObneroSmokeExtractionAndVentilationCategory.Undefined;
            this.ObneroSmokeExtractionAndVentilationGroupControl_Left.ObneroSmokeExtractionAndVentilationProduct = Melbetia.Core.Obnero.ObneroSmokeExtractionAndVentilationProduct.Undefined;
            this.ObneroSmokeExtractionAndVentilationGroupControl_Left.Size = new System.Drawing.Size(576, 572);
            this.ObneroSmokeExtractionAndVentilationGroupControl_Left.TabIndex = 0;
            this.ObneroSmokeExtractionAndVentilationGroupControl_Left.Tooltip_1 = "";
            this.ObneroSmokeExtractionAndVentilationGroupControl_Left.Tooltip_2 = "";
            this.ObneroSmokeExtractionAndVentilationGroupControl_Left.Tooltip_3 = "";
            this.ObneroSmokeExtractionAndVentilationGroupControl_Left.Translator = null;
            // 
            // ObneroSmokeExtractionAndVentilationGroupControl_Right
            // 
            this.ObneroSmokeExtractionAndVentilationGroupControl_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(250)))), ((int)(((byte)(254)))));
            this.ObneroSmokeExtractionAndVentilationGroupControl_Right.CertificationLink = null;
            this.ObneroSmokeExtractionAndVentilationGroupControl_Right.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ObneroSmokeExtractionAndVentilationGroupControl_Right.Font = new System.Drawing.Font("Segoe UI", 7.8F);
            this.ObneroSmokeExtractionAndVentilationGroupControl_Right.Location = new System.Drawing.Point(0, 0);
            this.ObneroSmokeExtractionAndVentilationGroupControl_Right.Name = "ObneroSmokeExtractionAndVentilationGroupControl_Right";
            this.ObneroSmokeExtractionAndVentilationGroupControl_Right.PerformanceDeclarationLink = null;
            this.ObneroSmokeExtractionAndVentilationGroupControl_Right.ObneroDuctType = Melbetia.Core.Obnero.ObneroDuctType.Undefined;
            this.ObneroSmokeExtractionAndVentilationGroupControl_Right.ObneroSmokeExtractionAndVentilationCategory = Melbetia.Core.Obnero.ObneroSmokeExtractionAndVentilationCategory.Undefined;
            this.ObneroSmokeExtractionAndVentilationGroupControl_Right.ObneroSmokeExtractionAndVentilationProduct = Melbetia.Core.Obnero.ObneroSmokeExtractionAndVentilationProduct.Undefined;
            this.ObneroSmokeExtractionAndVentilationGroupControl_Right.Size = new System.Drawing.Size(586, 626);
            this.ObneroSmokeExtractionAndVentilationGroupControl_Right.TabIndex = 1;
            this.ObneroSmokeExtractionAndVentilationGroupControl_Right.Tooltip_1 = "";
            this.ObneroSmokeExtractionAndVentilationGroupControl_Right.Tooltip_2 = "";
            this.ObneroSmokeExtractionAndVentilationGroupControl_Right.Tooltip_3 = "";
            this.ObneroSmokeExtractionAndVentilationGroupControl_Right.Translator = null;
            // 
            // ObneroSmokeExtractionAndVentilationControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(250)))), ((int)(((byte)(254)))));
            this.Controls.Add(this.SplitContainer_Main);
            this.Name = "ObneroSmokeExtractionAndVentilationControl";
            this.Size = new System.Drawing.Size(1180, 710);
            this.Load += new System.EventHandler(this.ObneroFireStoppingSystemControl_Load);
            this.SplitContainer_Main.Panel1.ResumeLayout(false);
            this.SplitContainer_Main.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SplitContainer_Main)).EndInit();
            this.SplitContainer_Main.ResumeLayout(false);
            this.SplitContainer_Left.Panel1.ResumeLayout(false);
            this.SplitContainer_Left.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SplitContainer_Left)).EndInit();
            this.SplitContainer_Left.ResumeLayout(false);
            this.SplitContainer_Right.Panel1.ResumeLayout(false);
            this.SplitContainer_Right.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SplitContainer_Right)).EndInit();
            this.SplitContainer_Right.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer SplitContainer_Main;
        private System.Windows.Forms.SplitContainer SplitContainer_Left;
        private System.Windows.Forms.SplitContainer SplitContainer_Right;
        private System.Windows.Forms.ComboBox ComboBox_ObneroSmokeExtractionAndVentilationCategory;
        private System.Windows.Forms.ComboBox ComboBox_ObneroDuctType_Left;
        private System.Windows.Forms.ComboBox ComboBox_ObneroDuctType_Right;
        private ObneroSmokeExtractionAndVentilationGroupControl ObneroSmokeExtractionAndVentilationGroupControl_Left;
        private ObneroSmokeExtractionAndVentilationGroupControl ObneroSmokeExtractionAndVentilationGroupControl_Right;
        private System.Windows.Forms.Panel Panel_Split;
        private System.Windows.Forms.Label Label_SelectPrometDuctType_Left;
        private System.Windows.Forms.Label Label_ObneroSmokeExtractionAndVentilationCategory;
        private System.Windows.Forms.Label Label_SelectObneroDuctType_Right;
    }
}
