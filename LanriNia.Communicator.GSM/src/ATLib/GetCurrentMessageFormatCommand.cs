namespace LanriNia.Communicator.GSM.ATLib
{
    /// <summary>
    /// AT Command class for handling the retrieval of the current message format.
    /// </summary>
    internal class GetCurrentMessageFormatCommand : ATCommand<GetCurrentMessageFormatResponse>
    {
        #region Abstract member implementation
        /// <summary>
        /// The reply carries 0 or 1, which becomes a MessageFormat value.
        /// </summary>
        public override string CommandLine
        {
            get { return "AT+CMGF?"; }
        }
        #endregion
    }
}
