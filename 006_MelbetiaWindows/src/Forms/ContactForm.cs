/*
 * A fixed-size dialog collects a reply address, subject, message body and privacy consent, then
 * emails them over SMTP to Email_To. Clicking either the send label or its image runs Send_Click,
 * which stops at the first failing check in Valid. If every check passes, it builds a client from
 * the static settings, which all instances share, puts the user's address at the top of the body,
 * and sends. On success it sets DialogResult to OK and closes. On failure the form stays open with
 * the input kept.
 */
using System;
using System.Windows.Forms;

using Melbetia.Windows;

using System.Net.Mail;
using SAM.Core;

namespace Melbetia.Windows.Forms
{
    public class ContactForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// These settings are static, so a change affects every later send from any instance.
        /// </summary>
        public static string Email_To { get; set; } = "architect@contact.example";
        public static string Email_From { get; set; } = "plugin.sender@mail.example";
        public static string Passowrd { get; set; } = "YOUR_PASSWORD";
        public static string Smtp_Host { get; set; } = "smtp.office365.com";
        public static int Smtp_Port { get; set; } = 587;
        public static bool Smtp_EnableSsl { get; set; } = true;

        private System.Windows.Forms.Label Label_Description;
        private System.Windows.Forms.Label Label_Email;
        private System.Windows.Forms.TextBox TextBox_Email;
        private System.Windows.Forms.Label Label_Subject;
        private System.Windows.Forms.TextBox TextBox_Subject;
        private System.Windows.Forms.Label Label_Body;
        private System.Windows.Forms.RichTextBox RichTextBox_Body;
        private System.Windows.Forms.CheckBox CheckBox_PrivacyPolicy;
        private System.Windows.Forms.Panel Panel_BottomRight;
        private System.Windows.Forms.Label Label_OK;
        private System.Windows.Forms.PictureBox PictureBox_OK;
        private System.ComponentModel.IContainer components = null;

        public ContactForm()
        {
            InitializeComponent();
        }

        private void Send_Click(object sender, System.EventArgs e)
        {
            if (Valid() == false)
            {
                return;
            }

            // The client is built on each click, so it picks up the current static values. It logs
            // in as Email_From with Passowrd instead of the Windows user's default credentials.
            SmtpClient smtp = new SmtpClient(Smtp_Host)
            {
                Port = Smtp_Port,
                UseDefaultCredentials = false,
                Credentials = new System.Net.NetworkCredential(Email_From, Passowrd),
                EnableSsl = Smtp_EnableSsl
            };

            string this_body = $"=== From ===\n{Email}\n===========\n\n" + Body;
            
            MailMessage message = new MailMessage();
            message.From = new MailAddress(Email_From);
            message.To.Add(Email_To);
            message.Subject = Subject;
            message.Body = this_body;
            message.IsBodyHtml = false;

            // Any exception from Send, such as an unreachable host or a rejected login, shows a
            // message and returns. DialogResult stays unset and the typed text remains.
            try
            {
                smtp.Send(message);
            }
            catch (Exception)
            {
                MessageBox.Show("Nie udało się wysłać wiadomości");
                return;
            }

            MessageBox.Show("Wiadomość wysłana pomyślnie");

            // OK lets a caller of ShowDialog tell a sent message apart from a dismissed window.
            this.DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Checks run in the order email, subject, body, consent and stop at the first failure, so
        /// only one message box appears. Whitespace-only text counts as empty, and the email must
        /// also pass SAM.Core.Query.IsValidEmail.
        /// </summary>
        public bool Valid()
        {
            if(string.IsNullOrWhiteSpace(Email) || SAM.Core.Query.IsValidEmail(Email) == false)
            {
                MessageBox.Show("Proszę wprowadzić poprawny adres email");
                return false;
            }

            if (string.IsNullOrWhiteSpace(Subject))
            {
                MessageBox.Show("Proszę wprowadzić Temat");
                return false;
            }

            if (string.IsNullOrWhiteSpace(Body))
            {
                MessageBox.Show("Proszę wprowadzić treść wiadomości");
                return false;
            }

            if (PrivacyPolicyAccepted == false)
            {
                MessageBox.Show("Proszę zaakceptować politykę prywatności");
                return false;
            }

            return true;
        }

        /// <summary>
        /// The value is read live from the control without trimming, so it is sent exactly as
        /// typed.
        /// </summary>
        public string Email
        {
            get
            {
                return this.TextBox_Email.Text;
            }
        }

        public string Subject
        {
            get
            {
                return this.TextBox_Subject.Text;
            }
        }

        public string Body
        {
            get
            {
                return this.RichTextBox_Body.Text;
            }
        }

        public bool PrivacyPolicyAccepted
        {
            get
            {
                return CheckBox_PrivacyPolicy.Checked;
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

        /// <summary>
        /// Label_OK is added to the panel before PictureBox_OK, so it draws over the picture. Both
        /// handle Click with Send_Click, so a click on either one sends.
        /// </summary>
        private void InitializeComponent()
        {
            Label_Description = new System.Windows.Forms.Label();
            Label_Email = new System.Windows.Forms.Label();
            TextBox_Email = new System.Windows.Forms.TextBox();
            Label_Subject = new System.Windows.Forms.Label();
            TextBox_Subject = new System.Windows.Forms.TextBox();
            Label_Body = new System.Windows.Forms.Label();
            RichTextBox_Body = new System.Windows.Forms.RichTextBox();
            CheckBox_PrivacyPolicy = new System.Windows.Forms.CheckBox();
            Panel_BottomRight = new System.Windows.Forms.Panel();
            Label_OK = new System.Windows.Forms.Label();
            PictureBox_OK = new System.Windows.Forms.PictureBox();
            Panel_BottomRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)PictureBox_OK).BeginInit();
            SuspendLayout();
            // 
            // Label_Description
            // 
            Label_Description.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            Label_Description.Font = new System.Drawing.Font("Segoe UI", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 238);
            Label_Description.Location = new System.Drawing.Point(12, 9);
            Label_Description.Name = "Label_Description";
            Label_Description.Size = new System.Drawing.Size(461, 51);
            Label_Description.TabIndex = 0;
            Label_Description.Text = "Masz pytanie? Skonatktuj sie z nami za pomocą formularza on-line:";
            Label_Description.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label_Email
            // 
            Label_Email.AutoSize = true;
            Label_Email.Location = new System.Drawing.Point(12, 72);
            Label_Email.Name = "Label_Email";
            Label_Email.Size = new System.Drawing.Size(44, 19);
            Label_Email.TabIndex = 1;
            Label_Email.Text = "Email:";
            // 
            // TextBox_Email
            // 
            TextBox_Email.Location = new System.Drawing.Point(12, 97);
            TextBox_Email.Name = "TextBox_Email";
            TextBox_Email.Size = new System.Drawing.Size(461, 25);
            TextBox_Email.TabIndex = 0;
            // 
            // Label_Subject
            // 
            Label_Subject.AutoSize = true;
            Label_Subject.Location = new System.Drawing.Point(12, 148);
            Label_Subject.Name = "Label_Subject";
            Label_Subject.Size = new System.Drawing.Size(49, 19);
            Label_Subject.TabIndex = 1;
            Label_Subject.Text = "Temat:";
            // 
            // TextBox_Subject
            // 
            TextBox_Subject.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            TextBox_Subject.Location = new System.Drawing.Point(12, 173);
            TextBox_Subject.Name = "TextBox_Subject";
            TextBox_Subject.Size = new System.Drawing.Size(461, 25);
            TextBox_Subject.TabIndex = 1;
            // 
            // Label_Body
            // 
            Label_Body.AutoSize = true;
            Label_Body.Location = new System.Drawing.Point(12, 237);
            Label_Body.Name = "Label_Body";
            Label_Body.Size = new System.Drawing.Size(83, 19);
            Label_Body.TabIndex = 1;
            Label_Body.Text = "Wiadomość:";
            // 
            // RichTextBox_Body
            // 
            RichTextBox_Body.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            RichTextBox_Body.Location = new System.Drawing.Point(12, 262);
            RichTextBox_Body.Name = "RichTextBox_Body";
            RichTextBox_Body.Size = new System.Drawing.Size(461, 154);
            RichTextBox_Body.TabIndex = 2;
            RichTextBox_Body.Text = "";
            // 
            // CheckBox_PrivacyPolicy
            // 
            CheckBox_PrivacyPolicy.AutoSize = true;
            CheckBox_PrivacyPolicy.Location = new System.Drawing.Point(16, 422);
            CheckBox_PrivacyPolicy.Name = "CheckBox_PrivacyPolicy";
            CheckBox_PrivacyPolicy.Size = new System.Drawing.Size(220, 23);
            CheckBox_PrivacyPolicy.TabIndex = 3;
            CheckBox_PrivacyPolicy.Text = "Akceptuję politykę prywatności";
            CheckBox_PrivacyPolicy.UseVisualStyleBackColor = true;
            // 
            // Panel_BottomRight
            // 
            Panel_BottomRight.BackColor = System.Drawing.Color.Transparent;
            Panel_BottomRight.BackgroundImage = Properties.Resources.formularz_grafika_prawy_dolny_rog;
            Panel_BottomRight.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            Panel_BottomRight.Controls.Add(Label_OK);
            Panel_BottomRight.Controls.Add(PictureBox_OK);
            Panel_BottomRight.Location = new System.Drawing.Point(189, 452);
            Panel_BottomRight.Name = "Panel_BottomRight";
            Panel_BottomRight.Size = new System.Drawing.Size(297, 52);
            Panel_BottomRight.TabIndex = 5;
            // 
            // Label_OK
            // 
            Label_OK.BackColor = System.Drawing.Color.White;
            Label_OK.Cursor = System.Windows.Forms.Cursors.Hand;
            Label_OK.Font = new System.Drawing.Font("Calibri", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 238);
            Label_OK.ForeColor = System.Drawing.Color.FromArgb(85, 87, 86);
            Label_OK.Location = new System.Drawing.Point(100, 18);
            Label_OK.Name = "Label_OK";
            Label_OK.Size = new System.Drawing.Size(151, 18);
            Label_OK.TabIndex = 4;
            Label_OK.Text = "Wyślij wiadomość";
            Label_OK.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            Label_OK.Click += Send_Click;
            // 
            // PictureBox_OK
            // 
            PictureBox_OK.Cursor = System.Windows.Forms.Cursors.Hand;
            PictureBox_OK.Image = Properties.Resources.button;
            PictureBox_OK.Location = new System.Drawing.Point(88, 11);
            PictureBox_OK.Name = "PictureBox_OK";
            PictureBox_OK.Size = new System.Drawing.Size(176, 32);
            PictureBox_OK.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            PictureBox_OK.TabIndex = 13;
            PictureBox_OK.TabStop = false;
            PictureBox_OK.Click += Send_Click;
            // 
            // ContactForm
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            BackColor = System.Drawing.SystemColors.Window;
            ClientSize = new System.Drawing.Size(485, 504);
            Controls.Add(Panel_BottomRight);
            Controls.Add(CheckBox_PrivacyPolicy);
            Controls.Add(RichTextBox_Body);
            Controls.Add(Label_Body);
            Controls.Add(TextBox_Subject);
            Controls.Add(Label_Subject);
            Controls.Add(TextBox_Email);
            Controls.Add(Label_Email);
            Controls.Add(Label_Description);
            Font = new System.Drawing.Font("Segoe UI", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ContactForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            Text = "Formularz Kontaktowy";
            Panel_BottomRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)PictureBox_OK).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
