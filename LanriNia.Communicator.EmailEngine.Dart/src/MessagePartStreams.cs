using System.Collections;
using System.Linq;
using Dart.PowerTCP.Mail;

namespace LanriNia.Communicator.EmailEngine.Dart
{
	/// <summary>Represents the list of content parts belonging to a complex content part. </summary>
	public class MessagePartStreams : IEnumerable
	{
		private readonly global::Dart.PowerTCP.Mail.MessagePartStreams _inner;

		private MessagePartStreams(global::Dart.PowerTCP.Mail.MessagePartStreams inner)
		{
			_inner = inner;
		}

		internal static MessagePartStreams Wrap(global::Dart.PowerTCP.Mail.MessagePartStreams mps)
		{
			return mps != null ? new MessagePartStreams(mps) : null;
		}

		/// <summary>Gets an enumerator for the <see cref="MessagePartStreams"/> type. </summary>
		/// <returns>A <see cref="IEnumerator"/> object that enumerates the elements of this type.</returns>
		public IEnumerator GetEnumerator()
		{
			// Enumeration is lazy, so errors raised while moving through the items are not caught
			// here.
			try{ return _inner.Cast<object>().Select(o => MessagePartStream.Wrap((global::Dart.PowerTCP.Mail.MessagePartStream)o)).GetEnumerator(); }
			catch (global::Dart.PowerTCP.Mail.ProtocolException ex) { throw new ProtocolException(ex);}
		}
	}
}
