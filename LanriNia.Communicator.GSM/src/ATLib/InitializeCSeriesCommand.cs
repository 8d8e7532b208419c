/*
 * Sends the fixed command line AT^SNFS=5, with no parsed reply.
 */
namespace LanriNia.Communicator.GSM.ATLib
{
    internal class InitializeCSeriesCommand : ATCommand<NoResponse>
    {
        public override string CommandLine
        {
            get { return "AT^SNFS=5"; }
        }
    }
}
