using System;
using Dart.PowerTCP.Mail;

namespace LanriNia.Communicator.EmailEngine.Dart
{
	/// <summary>Contains information about the user, machine and domain parts of email addresses, and how they are encoded. </summary>
	public class MailAddress
	{
		private readonly global::Dart.PowerTCP.Mail.MailAddress _inner;
		/// <summary>
		/// Null for addresses built from a string or wrapped without an encoder; names are then
		/// stored as given.
		/// </summary>
		private readonly Func<string, string> _encoder;

		internal static MailAddress Wrap(global::Dart.PowerTCP.Mail.MailAddress ma, Func<string, string> encoder = null)
		{
			// MessageStream.From passes its encoder here so display names follow the message's
			// charset.
			return ma != null ? new MailAddress(ma, encoder) : null;
		}

		internal static global::Dart.PowerTCP.Mail.MailAddress Unwrap(MailAddress ma)
		{
			return ma != null ? ma._inner : null;
		}

		private MailAddress(global::Dart.PowerTCP.Mail.MailAddress inner, Func<string, string> encoder = null)
		{
			_inner = inner;
			_encoder = encoder;
		}

		/// <summary>Initializes a new instance of the <see cref="MailAddress"/> class, using the specified string.</summary>
		/// <param name="address">A string containing the email address to parse.</param>
		public MailAddress(string address)
		{
			try { _inner = new global::Dart.PowerTCP.Mail.MailAddress(address); }
			catch (global::Dart.PowerTCP.Mail.ProtocolException ex) { throw new ProtocolException(ex); }
		}

		/// <summary>Gets or sets the display name. </summary>
		/// <returns>The display name.</returns>
		public string Friendly
		{
			get
			{
				try { return _inner.Friendly; }
				catch (global::Dart.PowerTCP.Mail.ProtocolException ex) { throw new ProtocolException(ex); }
				catch (ArgumentException) { return string.Empty; }
			}
			set
			{
				// With an encoder, the stored name is the encoded form, so reading it back returns
				// the encoded word.
				try { _inner.Friendly = EncodeString(value); }
				catch (global::Dart.PowerTCP.Mail.ProtocolException ex) { throw new ProtocolException(ex); }
			}
		}

		/// <summary>Gets or sets the user name, domain name and machine name.</summary>
		/// <returns>The email address, for example in the form user@server.example .</returns>
		public string Address
		{
			get
			{
				try { return _inner.Address; }
				catch (global::Dart.PowerTCP.Mail.ProtocolException ex) { throw new ProtocolException(ex); }
			}
		}

		string EncodeString(string str)
		{
			return _encoder != null ? _encoder(str) : str;
		}
	}
}
