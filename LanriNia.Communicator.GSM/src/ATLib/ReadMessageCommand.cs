/*
 * Builds "AT+CMGR=" followed by Location, e.g. location 3 gives "AT+CMGR=3", and allows ten
 * seconds. The constructor sets the first location, and the setter can change it before the
 * command is sent.
 */
namespace LanriNia.Communicator.GSM.ATLib
{
    class ReadMessageCommand : ATCommand<ReadMessageResponse>
    {
        internal ReadMessageCommand(int location)
        {
            TimeOutSeconds = 10;
            _location = location;
        }

        private int _location;
        public int Location
        {
            get
            {
                return _location;
            }
            set
            {
                _location = value;
            }
        }
        public override string CommandLine
        {
            get
            {
                return "AT+CMGR=" + _location;
            }
        }
    }
}
