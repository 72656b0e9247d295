/*
 * A clickable text tile: a label docked over the whole control shows Description, and hovering
 * swaps the back color and label color between the _1 and _2 pairs. Enter and leave on both the
 * control and its covering label call the same two update methods, and a label click is re-raised
 * as the control's own Click. Setting Active to false keeps the _2 colors, so a parent can mark
 * one tile as selected.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Melbetia.Windows.Obnero
{
    public class ObneroButtonControl : UserControl
    {
        private Label Label_Main;
        /// <summary>
        /// When false, moving the mouse away no longer restores the _1 colors, so the tile keeps
        /// its hover look.
        /// </summary>
        private bool active = true;
        private System.ComponentModel.IContainer components = null;

        public ObneroButtonControl()
        {
            InitializeComponent();
            // This runs before any caller has set the color properties, so it applies their
            // default Color values over the colors that InitializeComponent chose.
            Update_MouseLeave();
        }

        [Category("Appearance")]
        [Description("Description")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public string Description
        {
            get
            {
                return Label_Main.Text;
            }
            set
            {
                Label_Main.Text = value;
            }
        }

        [Category("Appearance")]
        [Description("Back Color 1")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public System.Drawing.Color BackColor_1 { get; set; }

        [Category("Appearance")]
        [Description("Back Color 2")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public System.Drawing.Color BackColor_2 { get; set; }

        [Category("Appearance")]
        [Description("Font Color 1")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public System.Drawing.Color FontColor_1 { get; set; }

        [Category("Appearance")]
        [Description("Font Color 2")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public System.Drawing.Color FontColor_2 { get; set; }

        private void Update_MouseEnter()
        {
            BackColor = BackColor_2;
            Label_Main.ForeColor = FontColor_2;
        }

        private void Update_MouseLeave()
        {
            // An inactive tile stays in the _2 colors set by Update_MouseEnter.
            if (active)
            {
                BackColor = BackColor_1;
                Label_Main.ForeColor = FontColor_1;
            }
        }

        public bool Active
        {
            get
            {
                return active;
            }
            set
            {
                active = value;
                // Enter first forces the _2 colors, and the leave step then restores the _1 colors
                // only when active. So true gives the normal look and false the highlighted one;
                // for example, Active = false leaves BackColor equal to BackColor_2.
                Update_MouseEnter();
                Update_MouseLeave();
            }
        }

        private void ObneroButtonControl_MouseEnter(object sender, EventArgs e)
        {
            Update_MouseEnter();
        }

        private void ObneroButtonControl_MouseLeave(object sender, EventArgs e)
        {
            Update_MouseLeave();
        }

        private void Label_Main_MouseEnter(object sender, EventArgs e)
        {
            Update_MouseEnter();
        }

        private void Label_Main_MouseLeave(object sender, EventArgs e)
        {
            Update_MouseLeave();
        }

        private void Label_Main_Click(object sender, EventArgs e)
        {
            // The label fills the control, so without this forwarding a click would reach only the
            // label and the control's Click subscribers would never see it.
            OnClick(e);
        }

        private void ObneroButtonControl_Click(object sender, EventArgs e)
        {
            
        }

        private void ObneroButtonControl_FontChanged(object sender, EventArgs e)
        {
            // Keeps the label, which has its own Font, in step with the control's Font.
            Label_Main.Font = Font;
        }

        public override string Text
        {
            // Text reads and writes the label's caption through Description.
            get => Description;
            set => Description = value;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            Label_Main = new System.Windows.Forms.Label();
            SuspendLayout();
            // 
            // Label_Main
            // 
            Label_Main.BackColor = System.Drawing.Color.Transparent;
            Label_Main.Dock = DockStyle.Fill;
            Label_Main.Font = new System.Drawing.Font("Segoe UI", 7.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
            Label_Main.ForeColor = System.Drawing.Color.FromArgb(68, 158, 229);
            Label_Main.Location = new System.Drawing.Point(0, 0);
            Label_Main.Name = "Label_Main";
            Label_Main.Size = new System.Drawing.Size(245, 55);
            Label_Main.TabIndex = 2;
            Label_Main.Text = "Dobierz przejście pojedyncze";
            Label_Main.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            Label_Main.Click += Label_Main_Click;
            Label_Main.MouseEnter += Label_Main_MouseEnter;
            Label_Main.MouseLeave += Label_Main_MouseLeave;
            // 
            // ObneroButtonControl
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            BackColor = System.Drawing.Color.FromArgb(240, 250, 254);
            Controls.Add(Label_Main);
            Cursor = System.Windows.Forms.Cursors.Hand;
            Font = new System.Drawing.Font("Segoe UI", 7.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
            Name = "ObneroButtonControl";
            Size = new System.Drawing.Size(245, 55);
            FontChanged += ObneroButtonControl_FontChanged;
            Click += ObneroButtonControl_Click;
            MouseEnter += ObneroButtonControl_MouseEnter;
            MouseLeave += ObneroButtonControl_MouseLeave;
            ResumeLayout(false);
        }
    }
}
