using System;
using LanriNia.Communicator.Utilities;

namespace LanriNia.Communicator.GSM.ATLib
{
	/// <summary>
	/// Event triggered at the receipt of a new incoming voice call.
	/// </summary>
	class CRingEvent : ATEventType<CRingEvent.Parsed>
	{
		public const string EventHeader = "+CRING: ";

		public CRingEvent()
		{
		}

		public override Parsed Parse(string eventLine)
		{
			return new Parsed(eventLine);
		}

		/// <summary>
		/// Incoming call report that carries a ring type after the "+CRING: " header, unlike the
		/// plain RING event.
		/// </summary>
		internal new class Parsed : RingEvent.Parsed
		{
			/// <summary>
			/// Starts as an empty ring type, so RingType has a value even when parsing fails.
			/// </summary>
			private CRingType _ringtype = (CRingType)"";

			public Parsed(string eventLine) : base(eventLine)
			{
			}

			public override ATEventPriority Priority
			{
				get
				{
					return ATEventPriority.HIGH;
				}
			}

			#region Properties
			internal CRingType RingType
			{
				get
				{ 
					return this._ringtype;
				}
			}
			#endregion

			
			/// <summary>
			/// Parses the custom lines of AT events.
			/// </summary>
			/// <returns>True = Parsed Ok, False = Parse Failed</returns>
			protected override bool Parse(string eventLine)
			{
				try
				{
					// Any failure, including a failed cast to CRingType, reports the line as
					// unparsed and leaves the empty default in place.
					this._ringtype = (CRingType) GetParameters(EventHeader,eventLine);
				}
				catch (Exception)
				{
					return false;
				}

				return true;
			}
		}

	}

	/// <summary>
	/// Event triggered at the receipt of a new incoming voice call.
	/// </summary>
	class RingEvent : ATEventType<RingEvent.Parsed>
	{
		public const string EventHeader = "RING";

		public RingEvent()
		{
		}


		public override Parsed Parse(string eventLine)
		{
			return new Parsed(eventLine);
		}

		/// <summary>
		/// Plain RING carries no parameters, so parsing always succeeds.
		/// </summary>
		internal new class Parsed : ParsedATEvent
		{
			public Parsed(string eventLine) : base(eventLine)
			{
			}

			public override ATEventPriority Priority
			{
				get
				{
					return ATEventPriority.HIGH;
				}
			}

			/// <summary>
			/// Parses the custom lines of AT events.
			/// </summary>
			/// <returns>True = Parsed Ok, False = Parse Failed</returns>
			protected override bool Parse(string eventLine)
			{
				return true;
			}

			public override string ToString()
			{
				return "Ring Event";
			}
		}
	}
}
