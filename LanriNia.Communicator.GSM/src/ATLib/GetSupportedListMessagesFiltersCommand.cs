/*
 * Asks which message status filters AT+CMGL accepts, using AT+CMGL=?.
 */
namespace LanriNia.Communicator.GSM.ATLib
{
    internal class GetSupportedListMessagesFiltersCommand : ATCommand<GetSupportedListMessagesFiltersRersponse>
    {
        public override string CommandLine
        {
            get { return "AT+CMGL=?"; }
        }
    }
}
