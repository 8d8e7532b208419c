/*
 * Declares the handler signature for SMTP progress notifications carrying ProgressEventArgs.
 */
namespace LanriNia.Communicator.EmailEngine.Dart
{
	public delegate void SmtpProgressEventHandler(object sender, ProgressEventArgs e);
}
