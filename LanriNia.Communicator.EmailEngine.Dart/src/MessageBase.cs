using Dart.PowerTCP.Mail;

namespace LanriNia.Communicator.EmailEngine.Dart
{
	/// <summary>The base class for POP3 and IMAP email messages. </summary>
	public abstract class MessageBase
	{
		private readonly global::Dart.PowerTCP.Mail.MessageBase _inner;

		/// <summary>Initializes a new instance of the <see cref="MessageBase"/> class. </summary>
		protected MessageBase(global::Dart.PowerTCP.Mail.MessageBase inner)
		{
			// Kept by the base class; derived types keep their own typed reference to the same
			// object.
			_inner = inner;
		}

		/// <summary>Gets a <see cref="MessageStream"/> object that represents the current mail message. </summary>
		/// <returns>A <see cref="MessageStream"/> object that represents the current mail message.</returns>
		public MessageStream Message
		{
			get
			{
				// Returns null when the component has no message, for example before it is
				// downloaded.
				try { return MessageStream.Wrap(_inner.Message); }
				catch (global::Dart.PowerTCP.Mail.ProtocolException ex) { throw new ProtocolException(ex); }
			}
		}

		/// <summary>Gets the Unique ID (Uid) for the mail message. </summary>
		/// <returns>The unique id for the mail message.</returns>
		public string Uid
		{
			get
			{
				try { return _inner.Uid; }
				catch (global::Dart.PowerTCP.Mail.ProtocolException ex) { throw new ProtocolException(ex); }
			}
		}
	}
}
