/*
 * Builds AT+CMGF from MessageFormat's integer value, e.g. 0 gives "AT+CMGF=0"; no payload is
 * expected back.
 */
namespace LanriNia.Communicator.GSM.ATLib
{
    class SetMessageFormatCommand : ATCommand<NoResponse>
    {
        private MessageFormat _messageFormat;
        public MessageFormat MessageFormat
        {
            get
            {
                return _messageFormat;
            }
            set
            {
                _messageFormat = value;
            }
        }
        public override string CommandLine
        {
            get
            {
                return string.Format("AT+CMGF={0}", (int)_messageFormat);
            }
        }

    }
}
