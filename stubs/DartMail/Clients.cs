// Replacement for the Dart.PowerTCP.Mail POP3 and SMTP clients, handed on to MailKit.
namespace Dart.PowerTCP.Mail
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using System.Net.Security;
    using System.Security;
    using System.Text;
    using System.Threading;
    using MailKit;
    using MailKit.Net.Pop3;
    using MailKit.Net.Smtp;
    using MailKit.Security;

    public enum SecurityMode
    {
        None = 0,
        Implicit = 1,
        Explicit = 2,
        ExplicitOptional = 3,
    }

    public enum SectionFetch
    {
        None = 0,
        Header = 1,
        Complete = 2,
    }

    /// <summary>
    /// An error answer or a malformed exchange with the server, or a malformed address.
    /// </summary>
    public class ProtocolException : Exception
    {
        public ProtocolException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }

    public class ProgressEventArgs : EventArgs
    {
        public ProgressEventArgs(long position, long length)
        {
            Position = position;
            Length = length;
        }

        public long Position { get; private set; }

        public long Length { get; private set; }
    }

    public class PopProgressEventArgs : ProgressEventArgs
    {
        public PopProgressEventArgs(PopMessage message, long position, long length)
            : base(position, length)
        {
            PopMessage = message;
        }

        public PopMessage PopMessage { get; private set; }
    }

    /// <summary>
    /// One piece of the protocol exchange, as text (passwords masked).
    /// </summary>
    public class SegmentEventArgs : EventArgs
    {
        public SegmentEventArgs(string segment)
        {
            Segment = segment;
        }

        public string Segment { get; private set; }
    }

    /// <summary>
    /// The server's certificate: Accept starts as whether it passed every check, TrustedRoot tells
    /// whether its chain ends in a trusted root. A handler may set Accept.
    /// </summary>
    public class CertificateReceivedEventArgs : EventArgs
    {
        public CertificateReceivedEventArgs(bool accept, bool trustedRoot)
        {
            Accept = accept;
            TrustedRoot = trustedRoot;
        }

        public bool Accept { get; set; }

        public bool TrustedRoot { get; private set; }
    }

    public class SmtpResult
    {
        internal SmtpResult()
        {
        }
    }

    /// <summary>
    /// The client's network connection.
    /// </summary>
    public class Connection
    {
        private readonly MailService _service;

        internal Connection(MailService service)
        {
            _service = service;
        }

        /// <summary>
        /// Drops the connection without a goodbye to the server.
        /// </summary>
        public void Close()
        {
            if (_service.IsConnected)
            {
                _service.Disconnect(false);
            }
        }
    }

    public abstract class MessageBase
    {
        public MessageStream Message { get; internal set; }

        public string Uid { get; internal set; }
    }

    /// <summary>
    /// A message in the mailbox of a <see cref="Pop"/> session.
    /// </summary>
    public class PopMessage : MessageBase
    {
        private readonly Pop _pop;

        internal PopMessage(Pop pop, int index, string uid, long size)
        {
            _pop = pop;
            Index = index;
            Uid = uid;
            Size = size;
        }

        internal int Index { get; private set; }

        internal long Size { get; private set; }

        /// <summary>
        /// Marks the message; the server deletes it at <see cref="Pop.Logout"/>.
        /// </summary>
        public bool Delete { get; set; }

        /// <summary>
        /// Downloads the whole message into <see cref="MessageBase.Message"/>.
        /// </summary>
        public PopMessage Get()
        {
            _pop.Download(this);
            return this;
        }
    }

    /// <summary>
    /// A POP3 session: Login lists the mailbox, messages are downloaded with Get, Logout applies the deletions.
    /// </summary>
    public class Pop : IDisposable
    {
        private readonly Pop3Client _client;
        private readonly List<PopMessage> _messages = new List<PopMessage>();

        public Pop()
        {
            _client = new Pop3Client(new TraceLogger(text => OnTrace(text)));
            _client.ServerCertificateValidationCallback = (s, certificate, chain, errors) => Mail.CheckCertificate(this, CertificateReceived, errors);
            Connection = new Connection(_client);
        }

        public event EventHandler<PopProgressEventArgs> Progress;

        public event EventHandler<SegmentEventArgs> Trace;

        public event EventHandler<CertificateReceivedEventArgs> CertificateReceived;

        /// <summary>
        /// What Login downloads of every message: nothing, the headers, or all of it.
        /// </summary>
        public SectionFetch AutoGet { get; set; }

        /// <summary>
        /// Whether Login sends the user name and password.
        /// </summary>
        public bool UseAuthentication { get; set; }

        /// <summary>
        /// Whether Login reads every message's size (the length that Progress reports).
        /// </summary>
        public bool AutoSize { get; set; }

        /// <summary>
        /// Whether Login reads every message's unique id.
        /// </summary>
        public bool AutoUid { get; set; }

        /// <summary>
        /// Kept only: this client does not pump window messages while it waits.
        /// </summary>
        public bool DoEvents { get; set; }

        /// <summary>
        /// Kept only: Logout is always called by the program.
        /// </summary>
        public bool AutoLogout { get; set; }

        /// <summary>
        /// Whether a downloaded message is marked for deletion.
        /// </summary>
        public bool AutoDelete { get; set; }

        /// <summary>
        /// Milliseconds to wait for the server; 0 waits without end.
        /// </summary>
        public int Timeout
        {
            get { return _client.Timeout == System.Threading.Timeout.Infinite ? 0 : _client.Timeout; }
            set { _client.Timeout = value == 0 ? System.Threading.Timeout.Infinite : value; }
        }

        public SecurityMode Security { get; set; }

        public Connection Connection { get; private set; }

        public PopMessage[] Messages
        {
            get { return _messages.ToArray(); }
        }

        /// <summary>
        /// Connects (from the local address client:clientPort when client is given), logs in and lists the messages.
        /// </summary>
        public void Login(string server, int serverPort, string client, int clientPort, string username, string password)
        {
            Mail.Run(() =>
            {
                if (!string.IsNullOrEmpty(client))
                {
                    _client.LocalEndPoint = new IPEndPoint(IPAddress.Parse(client), clientPort);
                }
                _client.Connect(server, serverPort, Mail.Options(Security));
                if (UseAuthentication)
                {
                    _client.Authenticate(username, password);
                }
                IList<string> uids = AutoUid ? _client.GetMessageUids() : null;
                IList<int> sizes = AutoSize ? _client.GetMessageSizes() : null;
                _messages.Clear();
                for (int i = 0; i < _client.Count; i++)
                {
                    var message = new PopMessage(this, i, uids != null ? uids[i] : null, sizes != null ? sizes[i] : 0);
                    _messages.Add(message);
                    if (AutoGet == SectionFetch.Header)
                    {
                        message.Message = new MessageStream(MimeKit.MimeMessage.Load(_client.GetStream(i, true)));
                    }
                    else if (AutoGet == SectionFetch.Complete)
                    {
                        Download(message);
                    }
                }
                return 0;
            });
        }

        internal void Download(PopMessage message)
        {
            Mail.Run(() =>
            {
                var progress = new TransferProgress((position, length) =>
                {
                    if (Progress != null)
                    {
                        Progress(this, new PopProgressEventArgs(message, position, length > 0 ? length : message.Size));
                    }
                });
                message.Message = new MessageStream(_client.GetMessage(message.Index, CancellationToken.None, progress));
                if (AutoDelete)
                {
                    message.Delete = true;
                }
                return 0;
            });
        }

        /// <summary>
        /// Deletes the marked messages and ends the session.
        /// </summary>
        public void Logout()
        {
            Mail.Run(() =>
            {
                foreach (var message in _messages.Where(m => m.Delete))
                {
                    _client.DeleteMessage(message.Index);
                }
                _client.Disconnect(true);
                return 0;
            });
        }

        private void OnTrace(string text)
        {
            if (Trace != null)
            {
                Trace(this, new SegmentEventArgs(text));
            }
        }

        public void Dispose()
        {
            _client.Dispose();
        }
    }

    /// <summary>
    /// An SMTP client: Send connects (and logs in) when not connected, Close ends the session.
    /// </summary>
    public class Smtp : IDisposable
    {
        private readonly SmtpClient _client;

        public Smtp()
        {
            _client = new SmtpClient(new TraceLogger(text => OnTrace(text)));
            _client.ServerCertificateValidationCallback = (s, certificate, chain, errors) => Mail.CheckCertificate(this, CertificateReceived, errors);
            Connection = new Connection(_client);
            ServerPort = 25;
        }

        public event EventHandler<ProgressEventArgs> Progress;

        public event EventHandler<SegmentEventArgs> Trace;

        public event EventHandler<CertificateReceivedEventArgs> CertificateReceived;

        /// <summary>
        /// Kept only: mail always goes to <see cref="Server"/>, so no mail exchanger is looked up.
        /// </summary>
        public int DnsServerTimeout { get; set; }

        public string Server { get; set; }

        public int ServerPort { get; set; }

        public string Username { get; set; }

        public string Password { get; set; }

        public bool UseAuthentication { get; set; }

        public SecurityMode Security { get; set; }

        /// <summary>
        /// The name given in the greeting (EHLO); the machine's name when not set.
        /// </summary>
        public string HelloName
        {
            get { return _client.LocalDomain; }
            set { _client.LocalDomain = value; }
        }

        /// <summary>
        /// Milliseconds to wait for the server; 0 waits without end.
        /// </summary>
        public int Timeout
        {
            get { return _client.Timeout == System.Threading.Timeout.Infinite ? 0 : _client.Timeout; }
            set { _client.Timeout = value == 0 ? System.Threading.Timeout.Infinite : value; }
        }

        public Connection Connection { get; private set; }

        /// <summary>
        /// Sends the message to its To, CC and BCC recipients.
        /// </summary>
        /// <exception cref="InvalidOperationException">The secure (SSL) connection could not be set up.</exception>
        public SmtpResult Send(MessageStream message)
        {
            try
            {
                return Mail.Run(() =>
                {
                    if (!_client.IsConnected)
                    {
                        _client.Connect(Server, ServerPort, Mail.Options(Security));
                        if (UseAuthentication)
                        {
                            _client.Authenticate(Username, Password);
                        }
                    }
                    var progress = new TransferProgress((position, length) =>
                    {
                        if (Progress != null)
                        {
                            Progress(this, new ProgressEventArgs(position, length));
                        }
                    });
                    _client.Send(message.Mime, CancellationToken.None, progress);
                    return new SmtpResult();
                });
            }
            catch (SslHandshakeException ex)
            {
                // The program retries with STARTTLS on this exception.
                throw new InvalidOperationException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Ends the session with the server.
        /// </summary>
        public void Close()
        {
            Mail.Run(() =>
            {
                if (_client.IsConnected)
                {
                    _client.Disconnect(true);
                }
                return 0;
            });
        }

        private void OnTrace(string text)
        {
            if (Trace != null)
            {
                Trace(this, new SegmentEventArgs(text));
            }
        }

        public void Dispose()
        {
            _client.Dispose();
        }
    }

    /// <summary>
    /// What the clients share: the security options, the certificate check and the mapping of errors.
    /// </summary>
    internal static class Mail
    {
        internal static SecureSocketOptions Options(SecurityMode mode)
        {
            switch (mode)
            {
                case SecurityMode.Implicit: return SecureSocketOptions.SslOnConnect;
                case SecurityMode.Explicit: return SecureSocketOptions.StartTls;
                case SecurityMode.ExplicitOptional: return SecureSocketOptions.StartTlsWhenAvailable;
                default: return SecureSocketOptions.None;
            }
        }

        internal static bool CheckCertificate(object sender, EventHandler<CertificateReceivedEventArgs> handler, SslPolicyErrors errors)
        {
            var e = new CertificateReceivedEventArgs(errors == SslPolicyErrors.None, (errors & SslPolicyErrors.RemoteCertificateChainErrors) == 0);
            if (handler != null)
            {
                handler(sender, e);
            }
            return e.Accept;
        }

        /// <summary>
        /// Runs a call to MailKit or MimeKit: an error answer, a malformed exchange or a failed log-in
        /// becomes a <see cref="ProtocolException"/>; a certificate that a handler refused comes out
        /// as its <see cref="SecurityException"/>.
        /// </summary>
        internal static T Run<T>(Func<T> call)
        {
            try
            {
                return call();
            }
            catch (SslHandshakeException ex)
            {
                for (Exception inner = ex.InnerException; inner != null; inner = inner.InnerException)
                {
                    if (inner is SecurityException)
                    {
                        throw inner;
                    }
                }
                throw;
            }
            catch (CommandException ex)
            {
                throw new ProtocolException(ex.Message, ex);
            }
            catch (MailKit.ProtocolException ex)
            {
                throw new ProtocolException(ex.Message, ex);
            }
            catch (AuthenticationException ex)
            {
                throw new ProtocolException(ex.Message, ex);
            }
            catch (MimeKit.ParseException ex)
            {
                throw new ProtocolException(ex.Message, ex);
            }
        }
    }

    internal sealed class TransferProgress : ITransferProgress
    {
        private readonly Action<long, long> _report;

        public TransferProgress(Action<long, long> report)
        {
            _report = report;
        }

        public void Report(long bytesTransferred, long totalSize)
        {
            _report(bytesTransferred, totalSize);
        }

        public void Report(long bytesTransferred)
        {
            _report(bytesTransferred, 0);
        }
    }

    /// <summary>
    /// Hands each piece of the exchange on as text, with the log-in secrets masked.
    /// </summary>
    internal sealed class TraceLogger : IProtocolLogger
    {
        private readonly Action<string> _write;

        public TraceLogger(Action<string> write)
        {
            _write = write;
        }

        public IAuthenticationSecretDetector AuthenticationSecretDetector { get; set; }

        public void LogConnect(Uri uri)
        {
            _write("Connected to " + uri);
        }

        public void LogClient(byte[] buffer, int offset, int count)
        {
            var bytes = new byte[count];
            Buffer.BlockCopy(buffer, offset, bytes, 0, count);
            if (AuthenticationSecretDetector != null)
            {
                foreach (var secret in AuthenticationSecretDetector.DetectSecrets(buffer, offset, count))
                {
                    for (int i = secret.StartIndex - offset; i < secret.StartIndex - offset + secret.Length; i++)
                    {
                        bytes[i] = (byte)'*';
                    }
                }
            }
            _write(Encoding.UTF8.GetString(bytes));
        }

        public void LogServer(byte[] buffer, int offset, int count)
        {
            _write(Encoding.UTF8.GetString(buffer, offset, count));
        }

        public void Dispose()
        {
        }
    }
}
