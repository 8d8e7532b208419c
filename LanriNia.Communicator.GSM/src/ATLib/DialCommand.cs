/*
 * Dials by sending ATD followed by the number and a semicolon. It allows 120 seconds and adds NO
 * CARRIER as a response terminator.
 */
namespace LanriNia.Communicator.GSM.ATLib
{
    internal class DialCommand : ATCommand<NoResponse>
    {
        private string _phoneNumber;

        internal DialCommand(string phoneNumber)
        {
            _phoneNumber = phoneNumber;
            TimeOutSeconds = 120;
            _responseTerminators.Add("NO CARRIER");
        }

        public override string CommandLine
        {
            get { return "ATD" + _phoneNumber + ";"; }
        }
    }
}
