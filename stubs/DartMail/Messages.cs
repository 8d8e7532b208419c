// Replacement for the Dart.PowerTCP.Mail message classes: a mail message and its parts, addresses and attachments, over MimeKit.
namespace Dart.PowerTCP.Mail
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    
    public enum ContentType
    {
        TextPlain,
    }

    public enum ContentEncoding
    {
        QuotedPrintable,
    }

    public enum HeaderLabelType
    {
        ContentType,
        ContentTransferEncoding,
    }

    /// <summary>
    /// A mail message, or a complex (multipart) part of one; every view on it (parts, addresses,
    /// attachments, header) reads and changes the same MIME tree.
    /// </summary>
    public class MessageStream
    {
        internal readonly MimeKit.MimeMessage Mime;
        private string _charset = "utf-8";

        public MessageStream()
            : this(new MimeKit.MimeMessage())
        {
        }

        internal MessageStream(MimeKit.MimeMessage mime)
        {
            Mime = mime;
        }

        internal MessageStream(MimeKit.MimeEntity body)
            : this(new MimeKit.MimeMessage())
        {
            Mime.Body = body;
        }

        public Parts Parts
        {
            get { return new Parts(this); }
        }

        public Attachments Attachments
        {
            get { return new Attachments(this); }
        }

        public Header Header
        {
            get { return new Header(this); }
        }

        /// <summary>
        /// The plain-text body; setting it writes a text/plain part in <see cref="Charset"/>.
        /// </summary>
        public string Text
        {
            get { return Mime.TextBody ?? string.Empty; }
            set
            {
                var text = new MimeKit.TextPart("plain");
                text.SetText(_charset, value ?? string.Empty);
                var multipart = Mime.Body as MimeKit.Multipart;
                if (multipart == null)
                {
                    Mime.Body = text;
                    return;
                }
                var old = multipart.OfType<MimeKit.TextPart>().FirstOrDefault(p => p.IsPlain && !p.IsAttachment);
                if (old != null)
                {
                    multipart[multipart.IndexOf(old)] = text;
                }
                else
                {
                    multipart.Insert(0, text);
                }
            }
        }

        public string Subject
        {
            get { return Mime.Subject ?? string.Empty; }
            set { Mime.Subject = value; }
        }

        /// <summary>
        /// The Date header as written (RFC 2822).
        /// </summary>
        public string Date
        {
            get { return Mime.Headers[MimeKit.HeaderId.Date] ?? string.Empty; }
            set { Mime.Headers[MimeKit.HeaderId.Date] = value; }
        }

        public string Charset
        {
            get { return _charset; }
            set { _charset = value; }
        }

        public MailAddress From
        {
            get
            {
                var mailbox = Mime.From.Mailboxes.FirstOrDefault();
                return mailbox != null ? new MailAddress(mailbox) : null;
            }
            set
            {
                Mime.From.Clear();
                if (value != null)
                {
                    Mime.From.Add(value.Mailbox);
                }
            }
        }

        public MailAddresses To
        {
            get { return new MailAddresses(Mime.To); }
            set { Replace(Mime.To, value); }
        }

        public MailAddresses CC
        {
            get { return new MailAddresses(Mime.Cc); }
            set { Replace(Mime.Cc, value); }
        }

        public MailAddresses BCC
        {
            get { return new MailAddresses(Mime.Bcc); }
            set { Replace(Mime.Bcc, value); }
        }

        private static void Replace(MimeKit.InternetAddressList list, MailAddresses value)
        {
            list.Clear();
            if (value != null)
            {
                list.AddRange(value.List.ToList());
            }
        }

        /// <summary>
        /// The entities at the top level: the parts of a multipart body, or the body itself.
        /// </summary>
        internal IEnumerable<MimeKit.MimeEntity> Children()
        {
            var multipart = Mime.Body as MimeKit.Multipart;
            if (multipart != null)
            {
                return multipart;
            }
            return Mime.Body != null ? new[] { Mime.Body } : new MimeKit.MimeEntity[0];
        }

        /// <summary>
        /// Adds a part: the first becomes the body, later ones go into a multipart/mixed body.
        /// </summary>
        internal void AddPart(MimeKit.MimeEntity part)
        {
            var multipart = Mime.Body as MimeKit.Multipart;
            if (Mime.Body == null)
            {
                Mime.Body = part;
            }
            else if (multipart != null && multipart.ContentType.IsMimeType("multipart", "mixed"))
            {
                multipart.Add(part);
            }
            else
            {
                Mime.Body = new MimeKit.Multipart("mixed") { Mime.Body, part };
            }
        }
    }

    /// <summary>
    /// The Content-* header fields of a message's body.
    /// </summary>
    public class Header
    {
        private readonly MessageStream _message;

        internal Header(MessageStream message)
        {
            _message = message;
        }

        public void Remove(HeaderLabelType label)
        {
            if (_message.Mime.Body != null)
            {
                _message.Mime.Body.Headers.Remove(Id(label));
            }
        }

        /// <summary>
        /// Both fields stand once in a header, so adding one replaces the one already there.
        /// </summary>
        public void Add(HeaderLabelType label, string value)
        {
            if (_message.Mime.Body != null)
            {
                _message.Mime.Body.Headers[Id(label)] = value;
            }
        }

        private static MimeKit.HeaderId Id(HeaderLabelType label)
        {
            return label == HeaderLabelType.ContentType ? MimeKit.HeaderId.ContentType : MimeKit.HeaderId.ContentTransferEncoding;
        }
    }

    /// <summary>
    /// The simple parts (text, inline files) and the complex (multipart) parts at one level of a message.
    /// </summary>
    public class Parts
    {
        private readonly MessageStream _message;

        internal Parts(MessageStream message)
        {
            _message = message;
        }

        public MessagePartStreams Simple
        {
            get { return new MessagePartStreams(_message.Children().OfType<MimeKit.MimePart>().Where(p => !p.IsAttachment).Select(p => new MessagePartStream(p))); }
        }

        public MessageStreams Complex
        {
            get { return new MessageStreams(_message.Children().OfType<MimeKit.Multipart>().Select(m => new MessageStream(m))); }
            set
            {
                foreach (var old in _message.Children().OfType<MimeKit.Multipart>().ToList())
                {
                    ((MimeKit.Multipart)_message.Mime.Body).Remove(old);
                }
                if (value != null)
                {
                    foreach (MessageStream complex in value)
                    {
                        _message.AddPart(complex.Mime.Body);
                    }
                }
            }
        }

        public void Add(MessagePartStream part)
        {
            _message.AddPart(part.Part);
        }
    }

    /// <summary>
    /// One simple part: text, an inline picture or file.
    /// </summary>
    public class MessagePartStream
    {
        internal readonly MimeKit.MimePart Part;

        internal MessagePartStream(MimeKit.MimePart part)
        {
            Part = part;
        }

        /// <summary>
        /// A text part (text/plain is the one type callers build) in the given charset and transfer encoding.
        /// </summary>
        public MessagePartStream(string text, ContentType contentType, ContentEncoding encoding, string charset)
        {
            var part = new MimeKit.TextPart("plain");
            part.SetText(charset, text);
            part.ContentTransferEncoding = MimeKit.ContentEncoding.QuotedPrintable;
            Part = part;
        }

        /// <summary>
        /// The media type, e.g. "text/plain"; setting it replaces the part's Content-Type.
        /// </summary>
        public string ContentType
        {
            get { return Part.ContentType.MimeType; }
            set { Part.Headers[MimeKit.HeaderId.ContentType] = value; }
        }

        public string Text
        {
            get
            {
                var text = Part as MimeKit.TextPart;
                return text != null ? text.Text : System.Text.Encoding.UTF8.GetString(Content.ToArray());
            }
            set
            {
                var text = Part as MimeKit.TextPart;
                if (text != null)
                {
                    text.SetText(text.ContentType.Charset ?? "utf-8", value);
                }
                else
                {
                    Part.Content = new MimeKit.MimeContent(new MemoryStream(System.Text.Encoding.UTF8.GetBytes(value)));
                }
            }
        }

        public string FileName
        {
            get { return Part.FileName; }
        }

        /// <summary>
        /// The decoded content, in a new stream on each read.
        /// </summary>
        public MemoryStream Content
        {
            get
            {
                var stream = new MemoryStream();
                if (Part.Content != null)
                {
                    Part.Content.DecodeTo(stream);
                }
                stream.Position = 0;
                return stream;
            }
        }
    }

    public class MessagePartStreams : IEnumerable
    {
        private readonly List<MessagePartStream> _items;

        internal MessagePartStreams(IEnumerable<MessagePartStream> items)
        {
            _items = items.ToList();
        }

        public IEnumerator GetEnumerator()
        {
            return _items.GetEnumerator();
        }
    }

    public class MessageStreams : IEnumerable
    {
        private readonly List<MessageStream> _items;

        internal MessageStreams(IEnumerable<MessageStream> items)
        {
            _items = items.ToList();
        }

        public IEnumerator GetEnumerator()
        {
            return _items.GetEnumerator();
        }
    }

    /// <summary>
    /// The attachments at the top level of a message.
    /// </summary>
    public class Attachments : IEnumerable
    {
        private readonly MessageStream _message;

        internal Attachments(MessageStream message)
        {
            _message = message;
        }

        private IEnumerable<MimeKit.MimePart> Items()
        {
            return _message.Children().OfType<MimeKit.MimePart>().Where(p => p.IsAttachment);
        }

        /// <summary>
        /// Attaches the file (read now), with a media type guessed from its name.
        /// </summary>
        /// <returns>The number of attachments after the new one.</returns>
        public int Add(string path)
        {
            var part = new MimeKit.MimePart(MimeKit.MimeTypes.GetMimeType(path))
            {
                Content = new MimeKit.MimeContent(new MemoryStream(File.ReadAllBytes(path))),
                ContentDisposition = new MimeKit.ContentDisposition(MimeKit.ContentDisposition.Attachment),
                ContentTransferEncoding = MimeKit.ContentEncoding.Base64,
                FileName = Path.GetFileName(path),
            };
            _message.AddPart(part);
            return Items().Count();
        }

        public IEnumerator GetEnumerator()
        {
            return Items().Select(p => new AttachmentStream(p)).GetEnumerator();
        }
    }

    public class AttachmentStream
    {
        private readonly MimeKit.MimePart _part;

        internal AttachmentStream(MimeKit.MimePart part)
        {
            _part = part;
        }

        public string FileName
        {
            get { return _part.FileName; }
        }

        /// <summary>
        /// Writes the decoded attachment to the file.
        /// </summary>
        /// <exception cref="ApplicationException">The file exists and overwrite is false.</exception>
        public void Save(string filename, bool overwrite)
        {
            if (!overwrite && File.Exists(filename))
            {
                throw new ApplicationException("The file " + filename + " already exists.");
            }
            using (var file = File.Create(filename))
            {
                _part.Content.DecodeTo(file);
            }
        }
    }

    public class MailAddress
    {
        internal readonly MimeKit.MailboxAddress Mailbox;

        internal MailAddress(MimeKit.MailboxAddress mailbox)
        {
            Mailbox = mailbox;
        }

        /// <exception cref="ProtocolException">The address is malformed.</exception>
        public MailAddress(string address)
        {
            Mailbox = Mail.Run(() => MimeKit.MailboxAddress.Parse(address));
        }

        public MailAddress(string friendly, string user, string domain)
        {
            Mailbox = new MimeKit.MailboxAddress(friendly, user + "@" + domain);
        }

        public string Friendly
        {
            get { return Mailbox.Name ?? string.Empty; }
            set { Mailbox.Name = value; }
        }

        public string Address
        {
            get { return Mailbox.Address; }
        }

        public string User
        {
            get { return Mailbox.LocalPart; }
        }

        public string Domain
        {
            get { return Mailbox.Domain; }
        }
    }

    public class MailAddresses : IEnumerable
    {
        internal readonly MimeKit.InternetAddressList List;

        internal MailAddresses(MimeKit.InternetAddressList list)
        {
            List = list;
        }

        public MailAddresses()
            : this(new MimeKit.InternetAddressList())
        {
        }

        /// <exception cref="ProtocolException">The string is malformed.</exception>
        public MailAddresses(string addresses)
            : this(Mail.Run(() => MimeKit.InternetAddressList.Parse(addresses)))
        {
        }

        /// <exception cref="ArgumentNullException">The address is null.</exception>
        public void Add(MailAddress address)
        {
            List.Add(address != null ? address.Mailbox : null);
        }

        public IEnumerator GetEnumerator()
        {
            return List.Mailboxes.Select(m => new MailAddress(m)).GetEnumerator();
        }
    }
}
