/*
 * Declares the handler signature for SMTP trace notifications carrying SmtpTraceEventArgs.
 */
namespace LanriNia.Communicator.EmailEngine.Dart
{
	public delegate void SmtpTraceEventHandler(object sender, SmtpTraceEventArgs e);

}
