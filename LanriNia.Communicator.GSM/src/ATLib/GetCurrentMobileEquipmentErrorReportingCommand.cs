namespace LanriNia.Communicator.GSM.ATLib
{
    /// <summary>
    /// Sends the "?" read form, which returns the current error reporting level.
    /// </summary>
    internal class GetCurrentMobileEquipmentErrorReportingCommand :
        ATCommand<GetCurrentMobileEquipmentErrorReportingResponse>
    {
        public override string CommandLine
        {
            get { return "AT+CMEE?"; }
        }
    }
}
