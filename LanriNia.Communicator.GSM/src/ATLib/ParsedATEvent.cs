/*
 * Base for parsed AT events. It records the creation time and parses the line inside its
 * constructor, so a subclass receives its line through Parse before its own constructor body runs.
 * Priority lets callers order events.
 */
using System;

namespace LanriNia.Communicator.GSM.ATLib
{
	abstract class ParsedATEvent : ATLineParser
	{
		protected bool _success;
		internal DateTime TimeStamp { get { return _timeStamp; } }
		protected DateTime _timeStamp;

		internal bool Success
		{
			get { return _success; }
			set { _success = value; }
		}
		protected ParsedATEvent(string eventLine)
		{
			_timeStamp = DateTime.Now;
			Parse(eventLine);
		}

		protected abstract bool Parse(string eventLine);
		public abstract ATEventPriority Priority { get; }
		public static ATEventPriority GetPriority(ParsedATEvent parsedEvent)
		{
			return parsedEvent.Priority;
		}
	}
}
