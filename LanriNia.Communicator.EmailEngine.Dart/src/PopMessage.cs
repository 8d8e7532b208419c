using Dart.PowerTCP.Mail;

namespace LanriNia.Communicator.EmailEngine.Dart
{
	/// <summary>Contains information and provides operations for managing messages on a POP3 server.</summary>
	public class PopMessage : MessageBase
	{
		/// <summary>
		/// Same object as the base-class field, kept typed so Get and Delete can be called.
		/// </summary>
		private readonly global::Dart.PowerTCP.Mail.PopMessage _inner;

		private PopMessage(global::Dart.PowerTCP.Mail.PopMessage m)
			: base(m)
		{
			_inner = m;
		}

		internal static PopMessage Wrap(global::Dart.PowerTCP.Mail.PopMessage msg)
		{
			return msg != null ? new PopMessage(msg) : null;
		}

		/// <summary>Initiates a request to a POP3 server to download the single message represented by this instance.</summary>
		/// <returns>An instance of a <see cref="PopMessage"/> with its <see cref="MessageBase.Message"/> property now set to contain the downloaded object along with its subsidiary objects.</returns>
		public PopMessage Get()
		{
			// Returns a new wrapper around what the component returns, not this instance.
			try { return Wrap(_inner.Get()); }
			catch (global::Dart.PowerTCP.Mail.ProtocolException ex) { throw new ProtocolException(ex); }
		}

		/// <summary>Gets or sets a value indicating whether the single message encapsulated by this instance is marked for later deletion.</summary>
		/// <returns><see langword="true"/> if the message is marked to be deleted from the POP3 server; otherwise, <see langword="false"/>.</returns>
		public bool Delete
		{
			get
			{
				try { return _inner.Delete; }
				catch (global::Dart.PowerTCP.Mail.ProtocolException ex) { throw new ProtocolException(ex); }
			}
			set
			{
				// Only marks the message; the component removes it from the server later.
				try { _inner.Delete = value; }
				catch (global::Dart.PowerTCP.Mail.ProtocolException ex) { throw new ProtocolException(ex); }
			}
		}
	}
}
