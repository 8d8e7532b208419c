namespace LanriNia.Communicator.GSM.ATLib
{
    /// <summary>
    /// Sends the "=?" query form, the same text as GetSupportedMobileEquipmentErrorReportsCommand.
    /// </summary>
    internal class GetCurrentMobileEquipmentErrorReportingCommand :
        ATCommand<GetCurrentMobileEquipmentErrorReportingResponse>
    {
        public override string CommandLine
        {
            get { return "AT+CMEE=?"; }
        }
    }
}
