/*
 * Second step of PDU submission: sends the PDU with character 26 appended, allows 30 seconds, and
 * adds "+CMGS: " to the response terminators.
 */
namespace LanriNia.Communicator.GSM.ATLib
{
    class SendMessageStep2Command : ATCommand<NoResponse>
    {
        internal SendMessageStep2Command()
        {
            _responseTerminators.Add("+CMGS: ");
            TimeOutSeconds = 30;
        }

        string pdu;
        public string PDU
        {
            get
            {
                return pdu;
            }
            set
            {
                pdu = value;
            }
        }
        public override string CommandLine
        {
            get
            {
                return string.Format("{0}{1}", pdu, (char)26);
            }
        }


    }
}
