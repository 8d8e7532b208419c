/*
 * Sends AT+CPAS, whose reply PhoneActivityStatusResponse turns into an activity status.
 */
namespace LanriNia.Communicator.GSM.ATLib
{
    class PhoneActivityStatusCommand : ATCommand<PhoneActivityStatusResponse>
    {
        public override string CommandLine
        {
            get
            {
                return "AT+CPAS";
            }
        }
    }
}
