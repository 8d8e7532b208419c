using System;
using Dart.PowerTCP.Mail;

namespace LanriNia.Communicator.EmailEngine.Dart
{
	/// <summary>Contains trace information. </summary>
	public class PopTraceEventArgs : EventArgs
	{
		internal PopTraceEventArgs(SegmentEventArgs e)
		{ 
			// The segment is turned into text once, when the event is raised.
			TraceMessage = e.Segment.ToString(); 
		}

		/// <summary>Gets the value containing trace information. </summary>
		/// <returns>The a value containing trace information.</returns>
		public string TraceMessage { get; private set; }
	}
}
