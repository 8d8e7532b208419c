/*
 * Asks which message storages the modem supports, using AT+CPMS=?.
 */
namespace LanriNia.Communicator.GSM.ATLib
{
    internal class GetSupportedMessageStoragesCommand : ATCommand<GetSupportedMessageStoragesResponse>
    {
        public override string CommandLine
        {
            get { return "AT+CPMS=?"; }
        }
    }
}
