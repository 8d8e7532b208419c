namespace LanriNia.Communicator.GSM.ATLib
{
    /// <summary>
    /// AT command for listing the current calls: AT+CLCC.
    /// The result is handled by ListCurrentCallsResponse.
    /// </summary>
    internal class ListCurrentCallsCommand : ATCommand<ListCurrentCallsResponse>
    {
        public override string CommandLine
        {
            // Lists the calls currently in progress.
            get { return "AT+CLCC"; }
        }
    }
}
