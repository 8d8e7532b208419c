using Dart.PowerTCP.Mail;

namespace LanriNia.Communicator.EmailEngine.Dart
{
	/// <summary>The exception that is thrown when there is an error parsing a protocol message. </summary>
	public class ProtocolException : System.Exception
	{
		/// <summary>
		/// The component message is reused and the original exception is kept as InnerException, so
		/// no detail is lost.
		/// </summary>
		internal ProtocolException(global::Dart.PowerTCP.Mail.ProtocolException inner) : base(inner.Message, inner)
		{
		}
	}
}
