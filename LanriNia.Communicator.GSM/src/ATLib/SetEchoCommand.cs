/*
 * Turns command echo on or off with "ATE1" or "ATE0". CommandID serves both as the off command and
 * as the value ATCommandFactory compares with the device's stored echo ID.
 */
namespace LanriNia.Communicator.GSM.ATLib
{
    class SetEchoCommand : ATCommand<NoResponse>
    {
        public const string CommandID = "ATE0";
        protected bool _enableEcho;

        public bool EnableEcho
        {
            get
            {
                return _enableEcho;
            }
            set
            {
                _enableEcho = value;
            }
        }

        public override string CommandLine
        {
            get
            {
                if (_enableEcho)
                {
                    return "ATE1";
                }
                return CommandID;
            }
        }
    }
}
