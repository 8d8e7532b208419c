namespace LanriNia.Communicator.EmailEngine.Dart
{
	/// <summary>Contains status codes returned from an <see cref="Smtp.Send(MessageStream)"/>. </summary>
	public class SmtpResult
	{
		private readonly global::Dart.PowerTCP.Mail.SmtpResult _inner;

		private SmtpResult(global::Dart.PowerTCP.Mail.SmtpResult inner)
		{
			// Stored as is, and no member reads it yet.
			_inner = inner;
		}

		/// <summary>Wraps an instance of <see cref="Dart.PowerTCP.Mail.SmtpResult"/> in an instance of <see cref="SmtpResult"/>, if possible. </summary>
		/// <returns>An instance of <see cref="SmtpResult"/> if possible, otherwise, <see langword="null"/>. </returns>
		internal static SmtpResult Wrap(global::Dart.PowerTCP.Mail.SmtpResult sr)
		{
			// Lets Send return null when the component returns no result.
			return sr != null ? new SmtpResult(sr) : null;			
		}
	}
}
