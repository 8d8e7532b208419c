/*
 * Variant that uses the "ATE=1"/"ATE=0" syntax; ATCommandFactory picks it when the stored echo ID
 * equals this CommandID.
 */
namespace LanriNia.Communicator.GSM.ATLib
{
    class SetEchoCommand2 : SetEchoCommand
    {
        public new const string CommandID = "ATE=0";

        public override string CommandLine
        {
            get
            {
                if (_enableEcho)
                {
                    return "ATE=1";
                }
                return CommandID;
            }
        }
    }
}
