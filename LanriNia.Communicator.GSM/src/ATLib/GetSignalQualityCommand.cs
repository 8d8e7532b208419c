namespace LanriNia.Communicator.GSM.ATLib
{
    /// <summary>
    /// AT Command class for handling the retrieval of current signal quality.
    /// </summary>
    internal class GetSignalQualityCommand : ATCommand<GetSignalQualityResponse>
    {
        #region Abstract member implementation
        public override string CommandLine
        {
            // The reply gives RSSI and bit error rate; 99 means unknown.
            get { return "AT+CSQ"; }
        }
        #endregion
    }
}
