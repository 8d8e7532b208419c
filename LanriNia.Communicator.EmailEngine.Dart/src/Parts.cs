using Dart.PowerTCP.Mail;

namespace LanriNia.Communicator.EmailEngine.Dart
{
	/// <summary>Represents the set of simple and complex content parts in a multipart mail message. </summary>
	public class Parts
	{
		/// <summary>
		/// Shared with the message it came from, so changes through this wrapper change that
		/// message.
		/// </summary>
		private readonly global::Dart.PowerTCP.Mail.Parts _inner;

		internal static Parts Wrap(global::Dart.PowerTCP.Mail.Parts ps)
		{
			return ps != null ? new Parts(ps) : null;
		}

		private Parts(global::Dart.PowerTCP.Mail.Parts inner)
		{
			_inner = inner;
		}

		/// <summary>Gets the collection simple content parts. </summary>
		/// <returns>A collection of simple content parts: attachments, inline images and text.</returns>
		public MessagePartStreams Simple
		{
			get
			{
				// Returns null when the component reports no simple parts.
				try { return MessagePartStreams.Wrap(_inner.Simple); }
				catch (global::Dart.PowerTCP.Mail.ProtocolException ex) { throw new ProtocolException(ex); }
			}
		}

		/// <summary>Gets or sets the collection complex content parts. </summary>
		/// <returns>A collection of complex content parts. A complex content part is a collection of parts that represent something more complex than an attachment, a text part or an inline image such as an HTML body which itself contains a text part and a number of inline images.</returns>
		public MessageStreams Complex
		{
			get
			{
				try { return MessageStreams.Wrap(_inner.Complex); }
				catch (global::Dart.PowerTCP.Mail.ProtocolException ex) { throw new ProtocolException(ex); }
			}
			set
			{
				// Passing null unwraps to null and hands null to the component.
				try { _inner.Complex = MessageStreams.Unwrap(value); }
				catch (global::Dart.PowerTCP.Mail.ProtocolException ex) { throw new ProtocolException(ex); }
			}
		}
	}
}
