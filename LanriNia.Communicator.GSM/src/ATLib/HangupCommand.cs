/*
 * Ends the call by sending ATH, with no parsed reply expected.
 */
namespace LanriNia.Communicator.GSM.ATLib
{
    internal class HangupCommand : ATCommand<NoResponse>
    {
        public override string CommandLine
        {
            get {return "ATH";}
        }
    }
}
