/*
 * Bare "AT" command that expects no response payload and waits up to five seconds.
 */
namespace LanriNia.Communicator.GSM.ATLib
{
    class ATOKCommand : ATCommand<NoResponse>
    {
        public ATOKCommand()
        {
            TimeOutSeconds = 5;
        }
        public override string CommandLine
        {
            get
            {
                return "AT";
            }
        }
    }
}
