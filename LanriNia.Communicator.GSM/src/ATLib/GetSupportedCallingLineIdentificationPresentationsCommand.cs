/*
 * Asks which calling line identification presentation settings the modem supports, using
 * AT+CLIP=?.
 */
namespace LanriNia.Communicator.GSM.ATLib
{
    internal class GetSupportedCallingLineIdentificationPresentationsCommand : ATCommand<GetSupportedCallingLineIdentificationPresentationsResponse>
    {
        public override string CommandLine
        {
            get { return "AT+CLIP=?"; }
        }
    }
}
