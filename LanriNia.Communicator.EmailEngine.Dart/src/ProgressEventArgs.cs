using System;

namespace LanriNia.Communicator.EmailEngine.Dart
{
	/// <summary>Contains information after a progress event.</summary>
	public class ProgressEventArgs : EventArgs
	{
		/// <summary>Initializes a new instance of the <see cref="ProgressEventArgs"/> class. </summary>
		/// <param name="position">The current value of the progress value.</param>
		/// <param name="length">The length of the session.</param>
		public ProgressEventArgs(long position, long length)
		{
			Position = position;
			Length = length;
		}

		/// <summary>
		/// Copies the values at event time, so the arguments do not keep the component event object
		/// alive.
		/// </summary>
		internal ProgressEventArgs(global::Dart.PowerTCP.Mail.ProgressEventArgs e)
			: this(e.Position, e.Length) { }

		/// <summary>Gets the current value of the progress session.</summary>
		/// <returns>The current value of the progress session.</returns>
		public long Position { get; private set; }

		/// <summary>Gets the length of the session.</summary>
		/// <returns>The length of the session.</returns>
		public long Length { get; private set; }
	}
}
