/*
 * Builds the AT+CMGL list command from Filter's integer value, e.g. a Filter whose value is 4
 * gives "AT+CMGL=4". It allows 60 seconds for the reply.
 */
namespace LanriNia.Communicator.GSM.ATLib
{
    class ListMessagesCommand : ATCommand<ListMessagesResponse>
    {
        public ListMessagesCommand()
        {
            TimeOutSeconds = 60;
        }

        private MessageStatus _filter;

        public MessageStatus Filter
        {
            get
            {
                return _filter;
            }
            set
            {
                _filter = value;
            }
        }
        public override string CommandLine
        {
            get
            {
                int filter = (int)_filter;
                return string.Format("AT+CMGL={0}", filter);
            }
        }
    }
}
