/*
 * Represents the unsolicited "NO CARRIER" line as a high-priority event that carries no fields.
 */
namespace LanriNia.Communicator.GSM.ATLib
{
    class NoCarrierEvent : ATEventType<NoCarrierEvent.Parsed>
    {
        public const string EventHeader = "NO CARRIER";

        public override Parsed Parse(string eventLine)
        {
            return new Parsed(eventLine);
        }

        internal class Parsed : ParsedATEvent
        {
            internal Parsed(string eventLine)
                : base(eventLine) { }
            public override ATEventPriority Priority
            {
                get
                {
                    return ATEventPriority.HIGH;
                }
            }

            /// <summary>
            /// Always reports success, because the event has nothing beyond its header to extract.
            /// </summary>
            protected override bool Parse(string eventLine)
            {
                return true;
            }

            public override string ToString()
            {
                return "No Carrier Event";
            }
        }
    }


}
