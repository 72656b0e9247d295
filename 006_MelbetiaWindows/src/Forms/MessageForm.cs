/*
 * Instead of sending mail itself, this dialog hands a mailto URI to the shell so the default mail
 * client opens. The URI addresses Email_To, uses the escaped static Subject and has an empty body.
 * Any error is only written to the console.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

using Melbetia.Windows;


namespace Melbetia.Windows.Forms
{
    public class MessageForm : System.Windows.Forms.Form
    {
        public static string Email_To { get; set; } = "feedback@contact.example";
        public static string Subject { get; set; } = "Anfrage und Feedback Contoso Revit Plugin";

        private System.Windows.Forms.Label Label_Description;
        private System.Windows.Forms.Panel Panel_BottomRight;
        private System.Windows.Forms.LinkLabel LinkLabel_Send;
        private System.ComponentModel.IContainer components = null;

        public MessageForm()
        {
            InitializeComponent();
        }

        private void LinkLabel_Send_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string email = Email_To;
            // Escaping turns reserved characters into %XX, so "a b&c" becomes "a%20b%26c" and
            // cannot break the query string.
            string subject = Uri.EscapeDataString(Subject);
            string body = string.Empty;

            string mailtoUrl = $"mailto:{email}?subject={subject}&body={body}";

            try
            {
                // UseShellExecute lets the OS route the mailto scheme to its registered handler
                // instead of treating the URI as a program path.
                ProcessStartInfo psi = new ProcessStartInfo(mailtoUrl)
                {
                    UseShellExecute = true
                };
                Process.Start(psi);
                Console.WriteLine("Email client opened successfully.");
            }
            catch (Exception ex)
            {
                Console.WriteLine("Failed to open email client: " + ex.Message);
            }
        }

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
            Label_Description = new Label();
            Panel_BottomRight = new Panel();
            LinkLabel_Send = new LinkLabel();
            SuspendLayout();
            // 
            // Label_Description
            // 
            Label_Description.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            Label_Description.Font = new System.Drawing.Font("Segoe UI", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 238);
            Label_Description.Location = new System.Drawing.Point(12, 9);
            Label_Description.Name = "Label_Description";
            Label_Description.Size = new System.Drawing.Size(461, 51);
            Label_Description.TabIndex = 0;
            Label_Description.Text = "Fragen oder Anmerkungen zu diesem Plugin?";
            Label_Description.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Panel_BottomRight
            // 
            Panel_BottomRight.BackColor = System.Drawing.Color.Transparent;
            Panel_BottomRight.BackgroundImage = Properties.Resources.formularz_grafika_prawy_dolny_rog;
            Panel_BottomRight.BackgroundImageLayout = ImageLayout.Stretch;
            Panel_BottomRight.Location = new System.Drawing.Point(189, 109);
            Panel_BottomRight.Name = "Panel_BottomRight";
            Panel_BottomRight.Size = new System.Drawing.Size(297, 52);
            Panel_BottomRight.TabIndex = 5;
            // 
            // LinkLabel_Send
            // 
            LinkLabel_Send.AutoSize = true;
            LinkLabel_Send.Location = new System.Drawing.Point(21, 60);
            LinkLabel_Send.Name = "LinkLabel_Send";
            LinkLabel_Send.Size = new System.Drawing.Size(441, 17);
            LinkLabel_Send.TabIndex = 6;
            LinkLabel_Send.TabStop = true;
            LinkLabel_Send.Text = "Kontaktieren Sie per E-Mail und senden sie uns Ihr Feedback oder Fragen!";
            LinkLabel_Send.LinkClicked += LinkLabel_Send_LinkClicked;
            // 
            // MessageForm
            // 
            AutoScaleMode = AutoScaleMode.None;
            BackColor = System.Drawing.SystemColors.Window;
            ClientSize = new System.Drawing.Size(485, 159);
            Controls.Add(LinkLabel_Send);
            Controls.Add(Panel_BottomRight);
            Controls.Add(Label_Description);
            Font = new System.Drawing.Font("Segoe UI", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "MessageForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            Text = "Kontaktformular";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
