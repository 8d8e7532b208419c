using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Application = System.Windows.Forms.Application;
using Timer = System.Windows.Forms.Timer;
using VSCommunicatorLib;
using Xunit;

namespace Tests.Email
{
    public class MailingTests
    {
        private const string PluginId = "{A7F39FBE-5D93-4fe5-A770-C25F99395C1A}";
        private const string CreateNewMessageId = "{971E0873-82BC-4875-A5C6-A1E4D4369B16}";
        private const string SubjectFromMessageWindowId = "{100EEEB6-295F-4871-ADBA-8E0FC3B70531}";
        private const string TextFromMessageWindowId = "{D53CFADF-6083-4e5c-9E30-42BDE9ADAFAC}";
        private const string AddRecipientId = "{10CA241D-C5C9-4f41-BF4D-99CF5E632CDF}";
        private const string AddAttachmentId = "{55F12CA3-F5FE-48d4-9FF0-B2BA87F7689B}";
        private const string MoveToOutboxId = "{95BFBDCE-7177-4817-81E0-7F23C7A96440}";
        private const string SendAndReceiveId = "{59BA81B2-94EB-471b-A72E-185955D9D39B}";
        private const string SelectMessageId = "{A5088425-22E7-44b9-AD6B-E0A37585BF5B}";
        private const string SaveAttachmentId = "{2BF25D5F-4469-4a15-A59F-74C70D6F0D9A}";
        private const string DeleteSelectedMessageId = "{D8BA9B86-C6C5-4701-8A86-82363E1A388D}";
        private const string FolderSizeId = "{E8C42929-E96B-4fbe-90F8-2B0EFAB9D780}";
        private const string FolderSubjectId = "{B48C8EF8-BB9D-4881-9C66-4EFE30EBF18B}";
        private const string FolderSenderId = "{458F2722-1434-4470-874E-44A17C2E4E5A}";
        private const string SelectedMessageId = "{3EBEFCB5-45EE-4f96-8902-D948BEAA0F9F}";
        private const string SendReceiveErrorId = "{F40E1722-4829-4e91-8908-2181D0C5703D}";
        private const string SendEmailId = "{5707B81A-271F-4eb3-AB88-B5CBA72517BC}";

        /// <summary>
        /// The mail server's certificate is trusted the way Mono's TLS looks roots up: a PEM file named
        /// by OpenSSL's hash of its subject (CN=127.0.0.1) in the user's trust folder.
        /// </summary>
        private static readonly string TrustFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ".mono", "new-certs", "Trust", "88d0bdcb.0");

        private const string Waiting1 = "From: Carl <carl@example.org>\r\nTo: anna@example.org\r\nSubject: Lunch\r\nDate: {0}\r\n\r\nSee you at noon.\r\n";
        private const string Waiting2 = "From: Dora <dora@example.org>\r\nTo: anna@example.org\r\nSubject: Photos\r\nDate: {0}\r\nMIME-Version: 1.0\r\nContent-Type: multipart/mixed; boundary=\"b1\"\r\n\r\n"
            + "--b1\r\nContent-Type: text/plain\r\n\r\nThe list is attached.\r\n--b1\r\nContent-Type: text/plain; name=\"list.txt\"\r\nContent-Disposition: attachment; filename=\"list.txt\"\r\nContent-Transfer-Encoding: base64\r\n\r\n"
            + "YXBwbGVzLCBwZWFycw==\r\n--b1--\r\n";

        /// <summary>
        /// A user of the premium program logs in and sets up the account in the plug-in's configure
        /// dialog, against a small SMTP (over SSL, with log-in) and POP3 server on 127.0.0.1. Messages are
        /// composed into the outbox (one without a receiver is refused and kept in drafts), send and
        /// receive hands them to the server and brings in the two waiting ones; the folder sizes follow,
        /// the buttons show the received message, its attachment is saved, a deleted message moves to the
        /// deleted folder; with a wrong password the plug-in tells so in its own messages.
        /// </summary>
        [Fact]
        public void MessagesAreComposedSentReceivedShownSavedAndDeletedAndAWrongPasswordIsReported()
        {
            string folder = Path.Combine(Path.GetTempPath(), "Tests.Email", Guid.NewGuid().ToString("N"));
            string attachment = Path.Combine(folder, "notes.txt");
            Directory.CreateDirectory(folder);
            File.WriteAllText(attachment, "Bring the notes.");
            var smtpSent = new List<string>();
            var mailbox = new List<string> { string.Format(Waiting1, DateTime.UtcNow.AddMinutes(-5).ToString("r")), string.Format(Waiting2, DateTime.UtcNow.ToString("r")) };
            X509Certificate2 certificate;
            using (Stream pfx = typeof(MailingTests).Assembly.GetManifestResourceStream("MailServer.pfx"))
            using (var bytes = new MemoryStream())
            {
                pfx.CopyTo(bytes);
                certificate = new X509Certificate2(bytes.ToArray(), "", X509KeyStorageFlags.Exportable);
            }
            Directory.CreateDirectory(Path.GetDirectoryName(TrustFile));
            File.WriteAllText(TrustFile, "-----BEGIN CERTIFICATE-----\n" + Convert.ToBase64String(certificate.RawData, Base64FormattingOptions.InsertLineBreaks) + "\n-----END CERTIFICATE-----\n");
            using (var smtp = new MailServer(certificate, "220 localhost", SmtpAnswers(smtpSent)))
            using (var pop = new MailServer(null, "+OK ready", PopAnswers(mailbox)))
            try
            {
                var host = new Tests.PluginHost("Page 1");
                DisplayDocument document = host.Document;
                foreach (UserFolder userFolder in Enum.GetValues(typeof(UserFolder)))
                {
                    document.Application.ActiveUser.SetFolder(userFolder, Path.Combine(folder, "Anna", userFolder.ToString()));
                }
                document.Application.ActiveUser.UserInformation.Name = "Anna";
                document.Application.IsPremium = true;
                ContactCollection contacts = document.Application.ActiveUser.UserTools.ContactCollection;
                IContact gus = contacts.GetAt(contacts.Add());
                gus.Name = "Gus";
                gus.EMailAddress = "gus@example.org";
                host.ScriptDialog.UserLoggedIn("Anna", document);
                Configure(host, smtp.Port, pop.Port, "secret");
                MessageWindow window = document.Application.Tools.MessageWindowCollection.ActiveMessageWindow;
                Func<int, string> count = folderSize => Draw(host, FolderSizeId, 0, "FolderSizeProperty", folderSize.ToString());
                Assert.Equal("0", count(1));

                // Compose: two messages go to the outbox, one with an attachment; one without a
                // receiver is refused and kept as a draft.
                Compose(host, window, "Hello Bob", "The notes are attached.", "bob@example.org", attachment);
                Compose(host, window, "Hello Eve", "Are you coming?", "eve@example.org", null);
                int messages = MsgBoxClass.Messages.Count;
                Compose(host, window, "Nobody", "No receiver.", "", null);
                Assert.Equal(new[] { "All added messages have no receiver and shall not be send now." }, MsgBoxClass.Messages.Skip(messages).ToArray());
                Assert.Equal("2", count(3));
                Assert.Equal("1", count(6));

                // Send and receive: both go to the server and to the sent folder; the two waiting
                // messages come into the inbox.
                host.Press(host.AddButton(""), SendAndReceiveId);
                WaitFor(() => MsgBoxClass.Messages.Contains("2 messages have been sent."));
                Assert.Equal(new[] { "0", "2", "2", "2" }, new[] { count(3), count(5), count(1), count(2) });
                Assert.Equal(2, smtpSent.Count);
                string toBob = smtpSent.Single(m => m.Contains("Subject: Hello Bob"));
                Assert.Contains("RCPT TO:<bob@example.org>", toBob);
                Assert.Contains("filename=notes.txt", toBob);
                Assert.Contains(Convert.ToBase64String(Encoding.UTF8.GetBytes("Bring the notes.")), toBob);
                Assert.Contains("RCPT TO:<eve@example.org>", smtpSent.Single(m => m.Contains("Subject: Hello Eve")));
                Assert.Empty(mailbox);

                // The inbox, newest first, on the folder list buttons; the newest one selected.
                Assert.Equal("Photos", Draw(host, FolderSubjectId, 0));
                Assert.Equal("Lunch", Draw(host, FolderSubjectId, 1));
                Assert.Equal("Carl", Draw(host, FolderSenderId, 1));
                DisplayButton newest = host.AddButton(FolderSubjectId, 0);
                host.Press(newest, SelectMessageId);
                Assert.Equal("Photos", Draw(host, SelectedMessageId, 0, "SelectedMessageProperty", "1"));
                Assert.Equal("Dora", Draw(host, SelectedMessageId, 0, "SelectedMessageProperty", "5"));
                Assert.Equal("The list is attached.", Draw(host, SelectedMessageId, 0, "SelectedMessageProperty", "9").Trim());
                Assert.Equal("1", count(2));
                string saved = Path.Combine(folder, "saved.txt");
                Answer(() => host.Press(host.AddButton(""), SaveAttachmentId), form => ChooseFile(form, saved, "Save"));
                Assert.Equal("apples, pears", File.ReadAllText(saved));

                // Delete: the selected message moves to the deleted folder.
                host.Press(host.AddButton(""), DeleteSelectedMessageId);
                Assert.Equal(new[] { "1", "1" }, new[] { count(1), count(4) });
                Assert.Equal("Lunch", Draw(host, FolderSubjectId, 0));

                // A wrong password: the servers refuse the log-ins; the plug-in says that the message
                // stays in the outbox, and its error button tells where receiving failed.
                Configure(host, smtp.Port, pop.Port, "wrong");
                Compose(host, window, "Again", "Once more.", "bob@example.org", null);
                host.Press(host.AddButton(""), SendAndReceiveId);
                WaitFor(() => MsgBoxClass.Messages.Contains("One message could not be send right now: \"Again\" to bob@example.org."));
                Assert.Equal("1", count(3));
                Assert.Equal(2, smtpSent.Count);
                Assert.StartsWith("After connecting to POP3 server, message headers could not be retrieved.", Draw(host, SendReceiveErrorId, 0));

                // Sent to a contact by its name: the mail goes to the contact's address.
                Configure(host, smtp.Port, pop.Port, "secret");
                messages = MsgBoxClass.Messages.Count;
                host.ScriptDialog.ClearExecuteScript();
                host.ScriptDialog.AddCommand(SendEmailId);
                host.ScriptDialog.AddCommandProperty("Receiver", "Gus");
                host.ScriptDialog.AddCommandProperty("Subject", "Hello Gus");
                host.ScriptDialog.ExcecuteScript();
                WaitFor(() => MsgBoxClass.Messages.Skip(messages).Contains("2 messages have been sent."));
                Assert.Contains("RCPT TO:<gus@example.org>", smtpSent.Single(m => m.Contains("Subject: Hello Gus")));
            }
            finally
            {
                File.Delete(TrustFile);
            }
        }

        /// <summary>Opens the plug-in's configure dialog, fills in anna's account and closes it with OK.</summary>
        private static void Configure(Tests.PluginHost host, int smtpPort, int popPort, string password)
        {
            var values = new Dictionary<string, string>
            {
                { "txtUserName", "Anna" }, { "txtEmailAddress", "anna@example.org" }, { "txtSMTP", "127.0.0.1" }, { "txtSMTPPort", smtpPort.ToString() },
                { "txtPOP3", "127.0.0.1" }, { "txtPOP3Port", popPort.ToString() }, { "txtPOP3Account", "anna" }, { "txtPOP3Pwd", password },
            };
            Answer(() => host.ScriptDialog.ShowConfigure(PluginId), form =>
            {
                foreach (var value in values)
                {
                    form.Controls.Find(value.Key, true)[0].Text = value.Value;
                }
                foreach (string check in new[] { "SmtpSSL", "chkSMTPDemandsLogin", "chkShowPositiveSendResultDialog" })
                {
                    // Its tab is opened first, as a user does.
                    var box = (CheckBox)form.Controls.Find(check, true)[0];
                    ((TabControl)form.Controls.Find("SSTab1", true)[0]).SelectedTab = (TabPage)box.Parent;
                    box.Checked = true;
                }
                ((Button)form.Controls.Find("OKButton", true)[0]).PerformClick();
            });
        }

        /// <summary>A new message: subject, text and receiver typed in the message window, an attachment chosen.</summary>
        private static void Compose(Tests.PluginHost host, MessageWindow window, string subject, string text, string receiver, string attachment)
        {
            DisplayButton button = host.AddButton("");
            host.Press(button, CreateNewMessageId);
            window.Text = subject;
            host.Press(button, SubjectFromMessageWindowId);
            window.Text = text;
            host.Press(button, TextFromMessageWindowId);
            window.Text = receiver;
            host.Press(button, AddRecipientId);
            if (attachment != null)
            {
                Answer(() => host.Press(button, AddAttachmentId), form => ChooseFile(form, attachment, "Open"));
            }
            host.Press(button, MoveToOutboxId);
        }

        /// <summary>Puts a button of the type on the page, draws it with the property and gives its text.</summary>
        private static string Draw(Tests.PluginHost host, string buttonTypeId, int listIndex, string property = null, string value = null)
        {
            DisplayButton button = host.AddButton(buttonTypeId, listIndex);
            host.ScriptDialog.ClearParameters();
            if (property != null)
            {
                host.ScriptDialog.AddParameter(property, value);
            }
            host.ScriptDialog.UpdateButtonType(buttonTypeId, button.ID);
            return button.TextObject.Text;
        }

        /// <summary>Types the path into the file dialog (its name box has the focus) and presses its button.</summary>
        private static void ChooseFile(Form dialog, string path, string buttonText)
        {
            dialog.ActiveControl.Text = path;
            Controls(dialog).OfType<Button>().First(b => b.Text.Replace("&", "") == buttonText).PerformClick();
        }

        private static IEnumerable<Control> Controls(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                yield return control;
                foreach (Control child in Controls(control))
                {
                    yield return child;
                }
            }
        }

        /// <summary>Makes the call; each window it opens is answered by the handler.</summary>
        private static void Answer(Action call, Action<Form> answer)
        {
            using (var timer = new Timer { Interval = 300 })
            {
                timer.Tick += (sender, e) =>
                {
                    if (Application.OpenForms.Count == 0) return;
                    timer.Stop();
                    answer(Application.OpenForms[Application.OpenForms.Count - 1]);
                    timer.Start();
                };
                timer.Start();
                call();
            }
        }

        /// <summary>Lets the plug-in's send and receive run (its events come on this thread) until the condition holds.</summary>
        private static void WaitFor(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(90);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "send and receive did not end");
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        /// <summary>SMTP: EHLO offers AUTH PLAIN, which takes anna's password; each message (DATA) is kept with its envelope.</summary>
        private static Func<string, string> SmtpAnswers(List<string> sent)
        {
            StringBuilder message = null;
            var envelope = new StringBuilder();
            return line =>
            {
                if (message != null)
                {
                    if (line != ".")
                    {
                        message.AppendLine(line);
                        return null;
                    }
                    lock (sent) sent.Add(envelope + message.ToString());
                    message = null;
                    envelope.Clear();
                    return "250 queued";
                }
                switch (line.Split(' ')[0].ToUpperInvariant())
                {
                    case "EHLO": return "250-localhost\r\n250 AUTH PLAIN";
                    case "AUTH": return Encoding.UTF8.GetString(Convert.FromBase64String(line.Split(' ')[2])) == "\0anna\0secret" ? "235 accepted" : "535 authentication failed";
                    case "DATA": message = new StringBuilder(); return "354 go on";
                    case "QUIT": return "221 bye";
                    default: envelope.AppendLine(line); return "250 ok";
                }
            };
        }

        /// <summary>POP3: anna's mailbox (password "secret"), with uids; a deleted message goes at QUIT.</summary>
        private static Func<string, string> PopAnswers(List<string> mailbox)
        {
            var deleted = new List<string>();
            return line =>
            {
                string[] words = line.Split(' ');
                int index = words.Length > 1 && char.IsDigit(words[1][0]) ? int.Parse(words[1]) - 1 : -1;
                switch (words[0].ToUpperInvariant())
                {
                    case "CAPA": return "+OK\r\nUSER\r\nUIDL\r\n.";
                    case "PASS": return words[1] == "secret" ? "+OK" : "-ERR invalid password";
                    case "STAT": return "+OK " + mailbox.Count + " " + mailbox.Sum(m => m.Length);
                    case "UIDL": return "+OK\r\n" + string.Concat(mailbox.Select((m, i) => (i + 1) + " uid-" + m.GetHashCode() + "\r\n")) + ".";
                    case "LIST": return "+OK\r\n" + string.Concat(mailbox.Select((m, i) => (i + 1) + " " + m.Length + "\r\n")) + ".";
                    case "RETR": return "+OK\r\n" + mailbox[index] + ".";
                    case "DELE": deleted.Add(mailbox[index]); return "+OK";
                    case "QUIT": mailbox.RemoveAll(deleted.Contains); deleted.Clear(); return "+OK bye";
                    default: return "+OK";
                }
            };
        }

        /// <summary>
        /// A mail server on 127.0.0.1 (as in the engine's tests), taking one session after the other until
        /// disposed: SSL from the start when it has a certificate; greets, then answers each line.
        /// </summary>
        private sealed class MailServer : IDisposable
        {
            private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);

            public MailServer(X509Certificate2 certificate, string greeting, Func<string, string> answer)
            {
                _listener.Start();
                Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
                Task.Run(() =>
                {
                    while (true)
                    {
                        using (TcpClient client = _listener.AcceptTcpClient())
                        try
                        {
                            using (Stream stream = Secure(client.GetStream(), certificate))
                            using (var reader = new StreamReader(stream))
                            using (var writer = new StreamWriter(stream) { NewLine = "\r\n", AutoFlush = true })
                            {
                                writer.WriteLine(greeting);
                                string line;
                                while ((line = reader.ReadLine()) != null)
                                {
                                    string reply = answer(line);
                                    if (reply != null) writer.WriteLine(reply);
                                    if (line.StartsWith("QUIT")) break;
                                }
                            }
                        }
                        catch (IOException)
                        {
                            // The client broke the session off; the next one is taken.
                        }
                    }
                });
            }

            public int Port { get; private set; }

            private static Stream Secure(NetworkStream stream, X509Certificate2 certificate)
            {
                stream.ReadTimeout = 60000;
                if (certificate == null) return stream;
                var ssl = new SslStream(stream);
                ssl.AuthenticateAsServer(certificate);
                return ssl;
            }

            public void Dispose()
            {
                _listener.Stop();
            }
        }
    }
}
