/*
 * Parses a "+CSQ" line into a signal strength value and a bit error rate, both starting at 99,
 * which the Known properties treat as "not known". Parse on the outer class only wraps the line in
 * a Parsed object, whose base constructor receives the line. The Parse override then reads the
 * first two integers of the parameter list.
 */
namespace LanriNia.Communicator.GSM.ATLib
{
	using System;

	/// <summary>
	/// Summary description for SignalQualityEvent.
	/// </summary>
	internal class SignalQualityEvent : ATEventType<SignalQualityEvent.Parsed>
	{
		public SignalQualityEvent()
		{
		}
		public const string EventHeader="+CSQ";

		public override SignalQualityEvent.Parsed Parse(string eventLine)
		{
			return new Parsed(eventLine);
		}

		internal class Parsed : ParsedATEvent
		{
			/// <summary>
			/// 99 means "not known" for both values and is kept if parsing fails.
			/// </summary>
			int _rssi = 99;
			int _ber = 99;

			public Parsed(string eventLine)
				: base(eventLine)
			{
			}

			public override ATEventPriority Priority
			{
				get
				{
					return ATEventPriority.LOW;
				}
			}

			public int BitErrorRate
			{
				get
				{
					return _ber;
				}
			}
			internal SignalQuality SignalQuality
			{
				get
				{
					return new SignalQuality(_rssi);
				}
			}

			public bool SignalQualityKnown
			{
				get
				{
					return _rssi!=99;
				}
			}

			public bool BitErrorRateKnown
			{
				get
				{
					return _ber !=99;
				}
			}

			protected override bool Parse(string eventLine)
			{
				try
				{					
					// A list with fewer than two integers throws on the index below, so the method
					// returns false instead of reading a partial result.
					string parameters = GetParameters(SignalQualityEvent.EventHeader, eventLine);
					int[] intList = ATLineParser.ParseList(parameters);
					_rssi = intList[0];
					_ber = intList[1];
				}
				catch (Exception)
				{
					return false;
				}
				return true;
			}

			public override string ToString()
			{
				return "Signal Quality Event";
			}
		}
	}
}
