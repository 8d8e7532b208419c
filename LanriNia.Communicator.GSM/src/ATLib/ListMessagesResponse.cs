/*
 * Parses an AT+CMGL reply in which each stored message takes two lines. The header line gives the
 * memory index and status, and the next line holds the PDU. The PDU becomes an SMSMessagePart
 * tagged with that index and status.
 */
using System;
using System.Collections.Generic;

namespace LanriNia.Communicator.GSM.ATLib
{
    class ListMessagesResponse : ATResponse
    {
        public List<SMSMessagePart> Messages
        {
            get
            {
                return _messages;
            }
        }
        public override void Parse(params string[] lines)
        {
            try
            {
                _messages.Clear();
                // Steps two lines at a time, so an odd line count sends lines[i + 1] out of range,
                // which is reported as ParseException.
                for (int i = 0; i < lines.Length;)
                {
                    string line = GetParameters("+CMGL: ", lines[i]);
                    string pdu = lines[i + 1];
                    string[] listParams = line.Split(',');
                    int index = Convert.ToInt32(listParams[0]);
                    MessageStatus stat = (MessageStatus)Convert.ToInt32(listParams[1]);
                    string alpha = listParams[2];
                    SMSMessagePart part = new SMSMessagePart(pdu);
                    part.MemoryIndex = index;
                    part.MemoryMessageStatus = stat;
                    _messages.Add(part);

                    i = i + 2;
                }
            }
            catch (Exception)
            {
                throw new ParseException();
            }
        }


        List<SMSMessagePart> _messages = new List<SMSMessagePart>();
    }
}
