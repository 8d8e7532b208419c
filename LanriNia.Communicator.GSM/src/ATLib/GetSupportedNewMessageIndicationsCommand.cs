namespace LanriNia.Communicator.GSM.ATLib
{
    /// <summary>
    /// AT command for retrieving the new messages indications supported by the gsm modem
    /// </summary>
    internal class GetSupportedNewMessageIndicationsCommand : ATCommand<GetSupportedNewMessageIndicationsResponse>
    {
        #region Abstract member overrides
        /// <summary>
        /// The reply has five bracket groups, in order: mode, mt, bm, ds, bfr.
        /// </summary>
        public override string CommandLine
        {
            get { return "AT+CNMI=?"; }
        }
        #endregion
    }
}
