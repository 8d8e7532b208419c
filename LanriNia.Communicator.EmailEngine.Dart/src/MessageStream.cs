using System;
using System.Text;
using Dart.PowerTCP.Mail;

namespace LanriNia.Communicator.EmailEngine.Dart
{
	/// <summary>Contains information and provides operations for composing and parsing a mail message. </summary>
	public class MessageStream
	{
		private readonly global::Dart.PowerTCP.Mail.MessageStream _inner;

		/// <summary>Initializes a new instance of the <see cref="MessageStream"/> class. </summary>
		public MessageStream()
		{
			// Every instance owns a fresh component message; the private constructor below instead
			// shares the component object it is given.
			_inner = new global::Dart.PowerTCP.Mail.MessageStream();
		}

		/// <summary>
		/// Used only by Wrap, so a wrapper never holds a null inner message.
		/// </summary>
		private MessageStream(global::Dart.PowerTCP.Mail.MessageStream inner)
		{
			_inner = inner;
		}

		/// <summary>Wraps an instance of <see cref="Dart.PowerTCP.Mail.MessageStream"/> in an instance of <see cref="MessageStream"/>, if possible. </summary>
		/// <returns>An instance of <see cref="MessageStream"/> if possible, otherwise, <see langword="null"/>. </returns>
		internal static MessageStream Wrap(global::Dart.PowerTCP.Mail.MessageStream ms)
		{
			return ms != null ? new MessageStream(ms) : null;
		}

		/// <summary>Unwraps the value from an instance of <see cref="MessageStream"/>, if possible. </summary>
		/// <returns>An instance of <see cref="Dart.PowerTCP.Mail.MessageStream"/> if possible, otherwise, <see langword="null"/>. </returns>
		internal static global::Dart.PowerTCP.Mail.MessageStream Unwrap(MessageStream ms)
		{
			return ms != null ? ms._inner : null;
		}

		/// <summary>Gets the collection of simple and complex content parts. </summary>
		/// <returns>The collection of simple and complex content parts.</returns>
		public Parts Parts
		{
			// A new wrapper is built on each read; two reads are different objects over the same
			// component collection.
			get { return LanriNia.Communicator.EmailEngine.Dart.Parts.Wrap(_inner.Parts); }
		}

		/// <summary>Gets or sets the content body text for a simple, plain text mail message. </summary>
		/// <returns>The content of the body of a simple text mail message.</returns>
		public string Text
		{
			get
			{
				try { return _inner.Text; }
				catch (global::Dart.PowerTCP.Mail.ProtocolException ex) { throw new ProtocolException(ex); }
			}
			set
			{
				try {
					// Shift-JIS mode is only switched on by the Charset setter, so Charset must be
					// set before Text or the body goes through the plain Text path.
					if (_isShiftJis) {
						// Each set adds another part rather than replacing the previous one, so
						// setting Text twice in Shift-JIS mode leaves two body parts.
						_inner.Parts.Add(new global::Dart.PowerTCP.Mail.MessagePartStream(value, ContentType.TextPlain, ContentEncoding.QuotedPrintable, "shift-jis"));
						// The existing Content-Type is removed first so that the message carries a
						// single Content-Type header naming shift_jis.
						_inner.Header.Remove(HeaderLabelType.ContentType);
						_inner.Header.Add(HeaderLabelType.ContentType, @"text/plain; charset=""shift_jis""");
						_inner.Header.Add(HeaderLabelType.ContentTransferEncoding, @"quoted-printable");
					} else
						_inner.Text = value;
				} catch (global::Dart.PowerTCP.Mail.ProtocolException ex) { throw new ProtocolException(ex); }
			}
		}

		/// <summary>Gets or sets the Subject header value. </summary>
		/// <returns>The subject of the mail message.</returns>
		public string Subject
		{
			get
			{
				try { return _inner.Subject; }
				catch (global::Dart.PowerTCP.Mail.ProtocolException ex) { throw new ProtocolException(ex); }
			}
			set
			{
				// In Shift-JIS mode the subject is stored already encoded, so the getter returns
				// the encoded word, not the text that was set.
				try { _inner.Subject = EncodeString(value); }
				catch (global::Dart.PowerTCP.Mail.ProtocolException ex) { throw new ProtocolException(ex); }
			}
		}

		/// <summary>Gets or sets the Date header value. </summary>
		/// <returns>The date on which the mail message is sent.</returns>
		public string Date
		{
			get
			{
				try { return _inner.Date; }
				catch (global::Dart.PowerTCP.Mail.ProtocolException ex) { throw new ProtocolException(ex); }
			}
			set
			{
				try { _inner.Date = value; }
				catch (global::Dart.PowerTCP.Mail.ProtocolException ex) { throw new ProtocolException(ex); }
			}
		}

		/// <summary>Gets or sets the character set used in the Content-Type header. </summary>
		/// <returns>The character set used in the Content-Type header.</returns>
		public string Charset
		{
			get
			{
				try { return _inner.Charset; }
				catch (global::Dart.PowerTCP.Mail.ProtocolException ex) { throw new ProtocolException(ex); }
			}
			set
			{
				try {
					// A null value throws NullReferenceException here, which is not converted to
					// ProtocolException.
					if (value.Equals("shift-jis", StringComparison.InvariantCultureIgnoreCase)) {
						// The flag is never cleared, so setting another charset later keeps
						// Shift-JIS encoding for Subject, From and Text.
						_isShiftJis = true;
						_inner.Charset = "UTF-8";
					} else _inner.Charset = value;
				} catch (global::Dart.PowerTCP.Mail.ProtocolException ex) { throw new ProtocolException(ex); }
			}
		}

		/// <summary>Gets or sets the sender's address. </summary>
		/// <returns>The address on which mail replies should be sent.</returns>
		public MailAddress From
		{
			get
			{
				// The returned address carries this message's encoder, so setting its Friendly
				// name applies the same Shift-JIS encoding.
				try { return MailAddress.Wrap(_inner.From, EncodeString); }
				catch (global::Dart.PowerTCP.Mail.ProtocolException ex) { throw new ProtocolException(ex); }
			}
			set
			{
				try {
					// A null value makes ma null and the next line throws NullReferenceException.
					var ma = MailAddress.Unwrap(value);
					// Only the display name is encoded; user and domain are copied unchanged.
					_inner.From = new global::Dart.PowerTCP.Mail.MailAddress(EncodeString(ma.Friendly), ma.User, ma.Domain);
				}
				catch (global::Dart.PowerTCP.Mail.ProtocolException ex) { throw new ProtocolException(ex); }
			}
		}

		private bool _isShiftJis;

		/// <summary>
		/// Applied to header strings only; the body has its own Shift-JIS branch in Text.
		/// </summary>
		string EncodeString(string str)
		{
			return _isShiftJis ? EscapeShiftJis(str) : str;
		}

		/// <summary>
		/// Builds a MIME encoded word with B (Base64) encoding, e.g. "=?shift-jis?B?" + Base64 of
		/// the Shift-JIS bytes + "?=". A null str throws from GetBytes.
		/// </summary>
		static string EscapeShiftJis(string str)
		{
			var sjisEnc = Encoding.GetEncoding("shift-jis");
			return "=?shift-jis?B?"
			       + Convert.ToBase64String(sjisEnc.GetBytes(str))
			       + "?=";
		}

		/// <summary>Gets the attachments to the mail message.</summary>
		/// <returns>The attachments to the mail message.</returns>
		public Attachments Attachments
		{
			get
			{
				try { return Attachments.Wrap(_inner.Attachments); }
				catch (global::Dart.PowerTCP.Mail.ProtocolException ex) { throw new ProtocolException(ex); }
			}
		}

		/// <summary>Gets or sets the To header recipients. </summary>
		/// <returns>The collection of primary mail message recipients (To recipients).</returns>
		public MailAddresses To
		{
			get
			{
				try { return MailAddresses.Wrap(_inner.To); }
				catch (global::Dart.PowerTCP.Mail.ProtocolException ex) { throw new ProtocolException(ex); }
			}
			set
			{
				try { _inner.To = MailAddresses.Unwrap(value); }
				catch (global::Dart.PowerTCP.Mail.ProtocolException ex) { throw new ProtocolException(ex); }
			}
		}

		/// <summary>Gets or sets the CC header recipients. </summary>
		/// <returns>The collection of copies of a mail message recipients (CC recipients).</returns>
		public MailAddresses CC
		{
			get
			{
				try { return MailAddresses.Wrap(_inner.CC); }
				catch (global::Dart.PowerTCP.Mail.ProtocolException ex) { throw new ProtocolException(ex); }
			}
			set
			{
				try { _inner.CC = MailAddresses.Unwrap(value); }
				catch (global::Dart.PowerTCP.Mail.ProtocolException ex) { throw new ProtocolException(ex); }
			}
		}

		/// <summary>Gets the BCC header recipients. </summary>
		/// <returns>The collection of blind copies of a mail message recipients (Bcc recipients).</returns>
		public MailAddresses BCC
		{
			get
			{
				try { return MailAddresses.Wrap(_inner.BCC); }
				catch (global::Dart.PowerTCP.Mail.ProtocolException ex) { throw new ProtocolException(ex); }
			}
			set
			{
				try { _inner.BCC = MailAddresses.Unwrap(value); }
				catch (global::Dart.PowerTCP.Mail.ProtocolException ex) { throw new ProtocolException(ex); }
			}
		}
	}
}
