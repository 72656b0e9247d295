/*
 * Tests for ContactForm's send action, run against a minimal SMTP server on a loopback port. A
 * background thread accepts one connection and collects the DATA text while the form sends its
 * message. ContactForm's static SMTP settings point at that port before each form is built. These
 * settings are shared state, so they must be set before sending. Send raises the click on the
 * form's send label and closes any other forms that open afterwards. The invalid-address test then
 * checks that no connection reached the listener.
 */
using Melbetia.Windows.Forms;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Melbetia.Windows.Obnero.Tests
{
    public class ContactFormTests
    {
        [Fact]
        public void Send_DeliversTheMessageToTheSmtpServer()
        {
            // Port 0 lets the system choose a free port. The test reads it back from
            // LocalEndpoint.
            TcpListener tcpListener = new TcpListener(IPAddress.Loopback, 0);
            tcpListener.Start();
            try
            {
                string received = null;
                // The thread must be running before the send, because the server accepts the
                // connection and answers the SMTP dialogue on it.
                Thread thread = new Thread(() => received = ReceiveMail(tcpListener));
                thread.Start();

                using (ContactForm contactForm = CreateContactForm("user@example.com", ((IPEndPoint)tcpListener.LocalEndpoint).Port))
                {
                    Send(contactForm);

                    Assert.Equal(DialogResult.OK, contactForm.DialogResult);
                }

                // Waits up to 10 seconds for the server thread to end, which happens once the
                // client quits or disconnects.
                Assert.True(thread.Join(10000));
                Assert.Contains("Subject: Fire stopping question", received);
                // The recipient address appears in the collected text because the DATA section
                // includes the message headers.
                Assert.Contains(ContactForm.Email_To, received);
                Assert.Contains("text/plain", received);
            }
            finally
            {
                tcpListener.Stop();
            }
        }

        [Fact]
        public void Send_RefusesAnInvalidAddress()
        {
            TcpListener tcpListener = new TcpListener(IPAddress.Loopback, 0);
            tcpListener.Start();
            try
            {
                using (ContactForm contactForm = CreateContactForm("not an address", ((IPEndPoint)tcpListener.LocalEndpoint).Port))
                {
                    Send(contactForm);

                    Assert.NotEqual(DialogResult.OK, contactForm.DialogResult);
                }

                // Pending being false shows that no connection was attempted, so the address was
                // rejected before any SMTP traffic.
                Assert.False(tcpListener.Pending());
            }
            finally
            {
                tcpListener.Stop();
            }
        }

        private static ContactForm CreateContactForm(string email, int port)
        {
            // These are static fields, so they affect every ContactForm created afterwards. They
            // are set before the form is constructed.
            ContactForm.Smtp_Host = "127.0.0.1";
            ContactForm.Smtp_Port = port;
            ContactForm.Smtp_EnableSsl = false;

            ContactForm contactForm = new ContactForm();
            // Controls are found by name across the whole control tree, and the first match is
            // used.
            contactForm.Controls.Find("TextBox_Email", true)[0].Text = email;
            contactForm.Controls.Find("TextBox_Subject", true)[0].Text = "Fire stopping question";
            contactForm.Controls.Find("RichTextBox_Body", true)[0].Text = "Which system fits a 110 mm PVC pipe?";
            ((CheckBox)contactForm.Controls.Find("CheckBox_PrivacyPolicy", true)[0]).Checked = true;
            return contactForm;
        }

        /// <summary>
        /// Clicks the send label; the notice the form shows afterwards is closed by a timer.
        /// </summary>
        private static void Send(ContactForm contactForm)
        {
            // A Windows Forms timer ticks on the UI message loop, so it can still fire while a
            // modal notice is running its own loop.
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 })
            {
                timer.Tick += (sender, e) =>
                {
                    // The open-forms list is copied first because closing a form changes
                    // Application.OpenForms during the loop.
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (form != contactForm)
                            form.Close();
                    }
                };
                timer.Start();

                // OnClick is protected on Control, so reflection is used to raise the Click event
                // on the label. The call runs synchronously.
                typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(contactForm.Controls.Find("Label_OK", true)[0], new object[] { EventArgs.Empty });
            }
        }

        /// <summary>
        /// A minimal SMTP server for one message: accepts every command and returns the DATA text.
        /// </summary>
        private static string ReceiveMail(TcpListener tcpListener)
        {
            // AcceptTcpClient blocks until the form connects, so this runs on the background
            // thread.
            using (TcpClient tcpClient = tcpListener.AcceptTcpClient())
            using (NetworkStream networkStream = tcpClient.GetStream())
            {
                StreamReader streamReader = new StreamReader(networkStream, Encoding.ASCII);
                StreamWriter streamWriter = new StreamWriter(networkStream, Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" };
                StringBuilder stringBuilder = new StringBuilder();

                // The 220 greeting has to come first, because the client waits for it before
                // sending any command.
                streamWriter.WriteLine("220 localhost");
                string line;
                // Every command except DATA gets a 250 reply. A QUIT line, or the stream closing,
                // ends the session loop.
                while ((line = streamReader.ReadLine()) != null && !line.StartsWith("QUIT"))
                {
                    if (!line.StartsWith("DATA"))
                    {
                        streamWriter.WriteLine("250 OK");
                        continue;
                    }

                    streamWriter.WriteLine("354 End with <CRLF>.<CRLF>");
                    // After the 354 reply, lines are collected until a lone "." marks the end of
                    // the message.
                    while ((line = streamReader.ReadLine()) != null && line != ".")
                        stringBuilder.AppendLine(line);

                    streamWriter.WriteLine("250 Queued");
                }

                streamWriter.WriteLine("221 Bye");
                // The returned text holds the headers and body of the last DATA block, or is empty
                // if DATA never arrived.
                return stringBuilder.ToString();
            }
        }
    }
}
