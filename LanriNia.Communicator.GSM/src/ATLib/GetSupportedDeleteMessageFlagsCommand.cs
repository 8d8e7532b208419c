/*
 * Queries the message indexes and delete flags that AT+CMGD accepts, using AT+CMGD=?.
 */
namespace LanriNia.Communicator.GSM.ATLib
{
    internal class GetSupportedDeleteMessageFlagsCommand : ATCommand<GetSupportedDeleteMessageFlagsResponse>
    {
        #region Abstract member overrides
        public override string CommandLine
        {
            get { return "AT+CMGD=?"; }
        }
        #endregion
    }
}
