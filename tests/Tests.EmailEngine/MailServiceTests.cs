using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using LanriNia.Communicator.EmailEngine;
using LanriNia.Communicator.EmailEngine.MailService;
using LanriNia.Communicator.EmailEngine.MailStore;
using LanriNia.Communicator.EmailEngine.Utilities;
using Xunit;

namespace Tests.EmailEngine
{
    public class MailServiceTests
    {
        private class Settings : IMailServiceSettings
        {
            public string SMTPServer { get { return "127.0.0.1"; } }
            public string POP3Server { get { return "127.0.0.1"; } }
            public string POP3Account { get { return "bob"; } }
            public string POP3Password { get { return "secret"; } }
            public string EmailAddress { get { return "bob@example.org"; } }
            public string UserName { get { return "Bob"; } }
            public bool SMTPDemandsLogin { get { return false; } }
            public bool SMTPLoginUsingPOP3Information { get { return false; } }
            public string SMTPAccount { get { return ""; } }
            public string SMTPPassword { get { return ""; } }
            public int SMTPPort { get; set; }
            public int POP3Port { get; set; }
            public bool POP3UseSSL { get { return false; } }
            public bool SMTPUseSSL { get { return true; } }
            public bool UseShiftJisEncoding { get { return false; } }
            public bool LeaveCopyOnServer { get { return true; } }
        }

        /// <summary>
        /// A server on 127.0.0.1 (as in Tests.EmailEngineDart) taking the given number of sessions:
        /// greets, answers each line until QUIT or the end; gives the lines of every session.
        /// </summary>
        private static Task<List<string>> Serve(string greeting, Func<string, string> answer, int sessions, out int port)
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            port = ((IPEndPoint)listener.LocalEndpoint).Port;
            return Task.Run(() =>
            {
                var lines = new List<string>();
                for (int i = 0; i < sessions; i++)
                    using (var client = listener.AcceptTcpClient())
                    using (var reader = new StreamReader(client.GetStream()))
                    using (var writer = new StreamWriter(client.GetStream()) { NewLine = "\r\n", AutoFlush = true })
                    {
                        writer.WriteLine(greeting);
                        string line;
                        while ((line = ReadLine(reader)) != null)
                        {
                            lines.Add(line);
                            string reply = answer(line);
                            if (reply != null)
                                writer.WriteLine(reply);
                            if (line.StartsWith("QUIT"))
                                break;
                        }
                    }
                listener.Stop();
                return lines;
            });
        }

        private static string ReadLine(StreamReader reader)
        {
            try { return reader.ReadLine(); }
            catch (IOException) { return null; }
        }

        [Fact]
        public void ReceivesTheListedMessagesWithTheirSenderAndText()
        {
            const string mail = "From: Ann <ann@example.org>\r\nTo: bob@example.org\r\nSubject: Hi\r\nDate: Mon, 7 Dec 2026 10:00:00 +0000\r\n\r\nSee you.\r\n";
            int port;
            var server = Serve("+OK ready", line =>
            {
                switch (line.Split(' ')[0])
                {
                    case "CAPA": return "+OK\r\nUSER\r\nUIDL\r\n.";
                    case "STAT": return "+OK 1 " + mail.Length;
                    case "UIDL": return "+OK\r\n1 uid-1\r\n.";
                    case "LIST": return "+OK\r\n1 " + mail.Length + "\r\n.";
                    case "RETR": return "+OK\r\n" + mail + ".";
                    default: return "+OK";
                }
            }, 2, out port);
            var service = new DartMailService(new Settings { POP3Port = port });

            var ids = service.GetMessageIdList();
            var saved = new List<Message>();
            service.ReceiveAllWithIds(ids, saved.Add);

            Assert.Equal(new[] { "uid-1" }, ids);
            var message = Assert.Single(saved);
            Assert.Equal("Hi", message.Subject);
            Assert.Equal("See you.", message.Body.TrimEnd());
            Assert.Equal("Ann", message.GetSenderName());
            Assert.Equal("ann@example.org", message.GetSenderEmail());
            Assert.Equal(new[] { "bob@example.org" }, message.GetRecipientsEmails(RECIPIENT_TYPE.RT_NORMAL));
            Assert.Equal("uid-1", message.MsgServerID);
            Assert.Equal(new DateTime(2026, 12, 7, 10, 0, 0), message.Date.ToUniversalTime());
            Assert.DoesNotContain("DELE 1", server.Result);
        }

        [Fact]
        public void SendRetriesWithStartTlsWhenSslFailsAndReportsTheSendError()
        {
            int port;
            var server = Serve("220 localhost", line => line.StartsWith("EHLO") ? "250 localhost" : line.StartsWith("QUIT") ? "221 bye" : "250 ok", 2, out port);
            var service = new DartMailService(new Settings { SMTPPort = port });
            var message = new Message { Subject = "Hello", Body = "Body text" };
            message.AddRecipient("Ann", "ann@example.org", RECIPIENT_TYPE.RT_NORMAL);

            var error = Assert.Throws<UploadError>(() => service.SendMessage(message));

            Assert.True(server.Wait(10000), "no second (STARTTLS) session");
            Assert.Contains(server.Result, l => l.StartsWith("EHLO"));
            Assert.Equal("While sending message to SMTP server.", error.ErrorMessage1);
        }
    }
}
