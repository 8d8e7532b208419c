using System;
using Dart.PowerTCP.Mail;

namespace LanriNia.Communicator.EmailEngine.Dart
{
	/// <summary>Contains information after an SMTP operation. </summary>
	public class SmtpTraceEventArgs : EventArgs
	{
		internal SmtpTraceEventArgs(SegmentEventArgs e)
		{
			// The segment is turned into text once, when the event is raised.
			TraceMessage = e.Segment.ToString(); 
		}

		/// <summary>Gets a <see cref="Message"/> containing trace information. </summary>
		/// <returns>The line of protocol underway. </returns>
		public string TraceMessage { get; private set; }
	}
}
