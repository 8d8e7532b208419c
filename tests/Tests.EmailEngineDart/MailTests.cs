using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using LanriNia.Communicator.EmailEngine.Dart;
using Xunit;

namespace Tests.EmailEngineDart
{
    public class MailTests
    {
        /// <summary>
        /// Runs a one-session server on 127.0.0.1: sends the greeting, then answers each line the
        /// client sends (a null answer sends nothing) until QUIT. Returns the port and the lines received.
        /// </summary>
        private static Task<List<string>> Serve(string greeting, Func<string, string> answer, out int port)
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            port = ((IPEndPoint)listener.LocalEndpoint).Port;
            return Task.Run(() =>
            {
                var lines = new List<string>();
                using (var client = listener.AcceptTcpClient())
                using (var reader = new StreamReader(client.GetStream()))
                using (var writer = new StreamWriter(client.GetStream()) { NewLine = "\r\n", AutoFlush = true })
                {
                    writer.WriteLine(greeting);
                    string line;
                    while ((line = reader.ReadLine()) != null)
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

        [Fact]
        public void SmtpSendsTheMessageToEveryRecipient()
        {
            bool inData = false;
            int port;
            var server = Serve("220 localhost", line =>
            {
                if (inData)
                {
                    inData = line != ".";
                    return inData ? null : "250 queued";
                }
                if (line.StartsWith("DATA")) { inData = true; return "354 go on"; }
                return line.StartsWith("QUIT") ? "221 bye" : "250 ok";
            }, out port);

            var message = new MessageStream { Charset = "UTF-8", Subject = "Hello", Text = "Body text" };
            message.From = new MailAddress("ann@example.org") { Friendly = "Ann" };
            message.To.Add(new MailAddress("bob@example.org"));
            message.BCC.Add(new MailAddress("carl@example.org"));
            using (var smtp = new Smtp(false) { Server = "127.0.0.1", ServerPort = port, Timeout = 10000 })
            {
                smtp.Send(message);
            }

            var lines = server.Result;
            Assert.Contains("MAIL FROM:<ann@example.org>", lines[1] + lines[2]);
            Assert.Contains("RCPT TO:<bob@example.org>", lines);
            Assert.Contains("RCPT TO:<carl@example.org>", lines);
            Assert.Contains("Subject: Hello", lines);
            Assert.Contains("Body text", lines);
            Assert.DoesNotContain(lines, l => l.StartsWith("Bcc:"));
        }

        [Fact]
        public void PopGetsTheMessageAndDeletesItAtLogout()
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
            }, out port);

            using (var pop = new Pop(false) { AutoGet = MessageSection.None, UseAuthentication = true, AutoSize = true, AutoUid = true, AutoDelete = true, Timeout = 10000 })
            {
                pop.Login("127.0.0.1", port, string.Empty, 0, "bob", "secret");
                var message = Assert.Single(pop.Messages);
                Assert.Equal("uid-1", message.Uid);
                message.Get();
                Assert.Equal("Hi", message.Message.Subject);
                Assert.Equal("Ann", message.Message.From.Friendly);
                Assert.Equal("See you.", message.Message.Text.TrimEnd());
                pop.Logout();
            }

            var lines = server.Result;
            Assert.Contains("USER bob", lines);
            Assert.Contains("DELE 1", lines);
        }
    }
}
