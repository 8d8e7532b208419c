namespace LanriNia.Communicator.GSM.ATLib
{
    /// <summary>
    /// AT Command class for handling the retrieval of supported message formats.
    /// </summary>
    internal class GetSupportedMessageFormatsCommand : ATCommand<GetSupportedMessageFormatsResponse>
    {
        #region Abstract member implementation
        public override string CommandLine
        {
            get { return "AT+CMGF=?"; }
        }
        #endregion
    }
}
