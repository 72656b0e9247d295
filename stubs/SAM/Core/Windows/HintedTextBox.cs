// Stand-in for SAM.Core.Windows.HintedTextBox (SAM, which no registry serves): a text box that,
// while empty and not focused, shows its hint as grey text.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SAM.Core.Windows
{
    public class HintedTextBox : TextBox
    {
        private string hint;
        private bool hintShown;
        private bool updating;
        private Color foreColor;

        public string Hint
        {
            get
            {
                return hint;
            }

            set
            {
                hint = value;
                if (hintShown)
                {
                    HideHint();
                }

                ShowHint();
            }
        }

        protected override void OnEnter(EventArgs e)
        {
            HideHint();
            base.OnEnter(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            ShowHint();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            if (!updating)
            {
                // Text written while the hint shows replaces it; an emptied box shows the hint again.
                if (hintShown)
                {
                    hintShown = false;
                    ForeColor = foreColor;
                }

                if (!Focused && string.IsNullOrEmpty(Text))
                {
                    ShowHint();
                }
            }

            base.OnTextChanged(e);
        }

        private void ShowHint()
        {
            if (hintShown || Focused || !string.IsNullOrEmpty(Text) || string.IsNullOrEmpty(hint))
            {
                return;
            }

            updating = true;
            foreColor = ForeColor;
            hintShown = true;
            Text = hint;
            ForeColor = Color.Gray;
            updating = false;
        }

        private void HideHint()
        {
            if (!hintShown)
            {
                return;
            }

            updating = true;
            hintShown = false;
            Text = string.Empty;
            ForeColor = foreColor;
            updating = false;
        }
    }
}
