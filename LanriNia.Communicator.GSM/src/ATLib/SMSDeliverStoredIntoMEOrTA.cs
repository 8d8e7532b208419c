/*
 * Handles the unsolicited "+CMTI" notice of a newly stored message as a normal-priority event.
 * Parse on the outer type wraps the raw line in a Parsed object. That object's own Parse takes the
 * storage name and the message index from the comma-separated fields after the header.
 */
using System;

namespace LanriNia.Communicator.GSM.ATLib
{
    class SMSDeliverStoredIntoMEOrTA : ATEventType<SMSDeliverStoredIntoMEOrTA.Parsed>
    {
        public const string EventHeader = "+CMTI";
        #region Operations

        public override Parsed Parse(string eventLine)
        {
            return new Parsed(eventLine);
        }
        #endregion

        public class Parsed : ParsedATEvent
        {
            private string _memory;
            private int _index;

            internal Parsed(string eventLine)
                : base(eventLine)
            { }

            #region Properties

            public override ATEventPriority Priority
            {
                get
                {
                    return ATEventPriority.NORMAL;
                }
            }

            public int Index
            {
                get
                {
                    return _index;
                }
                set
                {
                    _index = value;
                }
            }

            public string Memory
            {
                get
                {
                    return _memory;
                }
                set
                {
                    _memory = value;
                }
            }

            #endregion

            #region Operations

            /// <summary>
            /// Returns false instead of throwing when a field is missing or the index is not
            /// numeric, so a malformed notice is reported only by the return value.
            /// </summary>
            protected override bool Parse(string eventLine)
            {
                try
                {
                    String stuffAfterHeader = GetParameters(EventHeader, eventLine);
                    string[] listOfParameters = stuffAfterHeader.Split(',');

                    // Memory is stored without surrounding whitespace or double quotes, and the
                    // second field must convert to an integer index.
                    _memory = listOfParameters[0].Trim().Trim('\"');
                    _index = Convert.ToInt32(listOfParameters[1].Trim());
                    return true;

                }
                catch
                {
                    return false;
                }

            }
            
            public override string ToString()
            {
                return "SMS Deliver Stored Into ME Or TA Event";
            }
            #endregion

        }
    }
}
