using System;
using System.Collections.Generic;

namespace LanriNia.Communicator.GSM.ATLib
{
    /// <summary>
    /// First half of sending a PDU message: announces its length and waits for the modem's "&gt; "
    /// prompt instead of OK.
    /// </summary>
    class SendMessageStep1Command : ATCommand<NoResponse>
    {
        internal SendMessageStep1Command()
        {
            _responseTerminators.Remove("OK");
        }
        string _pdu;
        public string Pdu
        {
            get
            {
                return _pdu;
            }
            set
            {
                _pdu = value;
            }
        }
        public override string CommandLine
        {
            get
            {
                // The length counts octets, two hex characters each; for example 46 characters
                // give 23 octets.
                int pduLength = (_pdu.Length / 2);
                // A leading "00" is the empty service-centre address octet, which the length sent
                // with AT+CMGS must leave out; 23 octets then become 22.
                if (_pdu.StartsWith("00"))
                {
                    // this is the remove sc address octet thing..
                    // see step 4 of section 6.2.2, 3GPP TS 27.005 version 7.0.1 (end of page 38)
                    pduLength--;
                }

                return string.Format("AT+CMGS={0}", pduLength);
            }
        }
        public override string UnfinishedLineResponseTerminator
        {
            get
            {
                // The prompt is matched with its trailing space, so dropping it would stop the
                // prompt being recognised.
                return "> "; // yes we need the space
            }
        }
    }
}
