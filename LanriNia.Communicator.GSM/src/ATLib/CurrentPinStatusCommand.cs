/*
 * Queries the PIN state with AT+CPIN?; CurrentPinStatusResponse parses the reply.
 */
namespace LanriNia.Communicator.GSM.ATLib
{
    internal class CurrentPinStatusCommand : ATCommand<CurrentPinStatusResponse>
    {

        public override string CommandLine
        {
            get { return "AT+CPIN?"; }
        }
    }
}
