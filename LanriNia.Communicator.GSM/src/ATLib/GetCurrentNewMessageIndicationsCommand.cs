namespace LanriNia.Communicator.GSM.ATLib
{
    /// <summary>
    /// AT command for retrieving the new message indication parameters
    /// </summary>
    internal class GetCurrentNewMessageIndicationsCommand : ATCommand<GetCurrentNewMessageIndicationsResponse>
    {
        #region Abstract member implementation
        /// <summary>
        /// Reads the five current new-message indication settings.
        /// </summary>
        public override string CommandLine
        {
            get { return "AT+CNMI?"; }
        }
        #endregion
    }
}
