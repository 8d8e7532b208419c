using System;
using Dart.PowerTCP.Mail;

namespace LanriNia.Communicator.EmailEngine.Dart
{
	/// <summary>Contains information after a progress event.</summary>
	public class PopProgressEventArgs : EventArgs
	{
		internal PopProgressEventArgs(global::Dart.PowerTCP.Mail.PopProgressEventArgs e)
		{
			// A null component message gives a null PopMessage.
			PopMessage = LanriNia.Communicator.EmailEngine.Dart.PopMessage.Wrap(e.PopMessage);
			Position = e.Position;
			Length = e.Length;
		}

		/// <summary>Gets or sets a Pop3 message containing <see cref="Message"/> and <see cref="MessageBase.Uid"/> properties.</summary>
		/// <returns>A Pop3 message containing <see cref="Message"/> and <see cref="MessageBase.Uid"/> properties.</returns>
		public PopMessage PopMessage { get; private set; }

		/// <summary>Gets the current value of the progress session.</summary>
		/// <returns>The current value of the progress session.</returns>
		public long Position { get; private set; }

		/// <summary>Gets the length of the session.</summary>
		/// <returns>The length of the session.</returns>
		public long Length { get; private set; }
	}
}
