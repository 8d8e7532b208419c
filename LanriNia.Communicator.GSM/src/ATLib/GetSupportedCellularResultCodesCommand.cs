/*
 * Asks which cellular result code modes the modem supports, using AT+CRC=?.
 */
namespace LanriNia.Communicator.GSM.ATLib
{
    internal class GetSupportedCellularResultCodesCommand : ATCommand<GetSupportedCellularResultCodesResponse>
    {
        public override string CommandLine
        {
            get { return "AT+CRC=?"; }
        }
    }
}
