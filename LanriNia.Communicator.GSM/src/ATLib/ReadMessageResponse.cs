/*
 * Parses an AT+CMGR reply. The header line gives the message status before reading and a length.
 * Only a positive length makes the following line a PDU wrapped in an SMSMessagePart.
 * ParseCMGRHeaderLine splits the header, and a failure in either step surfaces as ParseException.
 */
using System;

namespace LanriNia.Communicator.GSM.ATLib
{
    class ReadMessageResponse : ATResponse
    {
        SMSMessagePart _messagePart;
        MessageStatus _statusBeforeRead;
        public SMSMessagePart MessagePart
        {
            get
            {
                return _messagePart;
            }
        }
        public override void Parse(params string[] lines)
        {
            try
            {
                // parse the header..
                int stat, length;

                string headerLine = GetLineOfHeader("+CMGR: ", lines);
                ParseCMGRHeaderLine(
                                    headerLine,
                                    out stat,
                                    out length);

                _statusBeforeRead = (MessageStatus)stat;
                // A zero length, or a header holding only the status field, leaves MessagePart
                // unassigned by this parse, so callers must allow for null.
                if (length > 0)
                {
                    string pdu = GetLineAfterHeader("+CMGR: ", lines);

                    _messagePart = new SMSMessagePart(pdu);
                }
            }
            catch (Exception)
            {
                throw new ParseException();
            }
        }

        private void ParseCMGRHeaderLine(string line,
                                         out int stat,
                                         out int length)
        {
            try
            {
                string parameters = GetParameters("+CMGR: ", line);

                string[] decomposedParams = parameters.Trim().Split(',');
                stat = Convert.ToInt16(decomposedParams[0].Trim());
                // Length comes from the last field whatever the field count, e.g. "0,,24" gives
                // stat 0 and length 24. A value beyond Int16 range fails the conversion.
                if (decomposedParams.Length > 1)
                    length =
                        Convert.ToInt16(decomposedParams[decomposedParams.Length - 1].Trim());
                else
                   length = 0;
                


            }
            catch
            {
                throw new ParseException();
            }
        }

    }


}
