/*
 * Reads the current cellular result code mode with AT+CRC?, parsed by its response.
 */
namespace LanriNia.Communicator.GSM.ATLib
{
    internal class GetCurrentCellularResultCodeCommand : ATCommand<GetCurrentCellularResultCodeResponse>
    {
        public override string CommandLine
        {
            get { return "AT+CRC?"; }
        }
    }
}
