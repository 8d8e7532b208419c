/*
 * Reads the current calling line identification presentation setting with AT+CLIP?, parsed into
 * the matching response.
 */
namespace LanriNia.Communicator.GSM.ATLib
{
    internal class GetCurrentCallingLineIdentificationPresentationCommand : ATCommand<GetCurrentCallingLineIdentificationPresentationResponse>
    {
        public override string CommandLine
        {
            get { return "AT+CLIP?"; }
        }
    }
}
