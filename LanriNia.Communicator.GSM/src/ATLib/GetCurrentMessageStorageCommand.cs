/*
 * Reads the current message storages, with their used and capacity counts, via AT+CPMS?.
 */
namespace LanriNia.Communicator.GSM.ATLib
{
    internal class GetCurrentMessageStorageCommand : ATCommand<GetCurrentMessageStorageResponse>
    {

        public override string CommandLine
        {
            get { return "AT+CPMS?"; }
        }
    }
}
