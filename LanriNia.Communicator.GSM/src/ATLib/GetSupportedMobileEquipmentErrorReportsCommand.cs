namespace LanriNia.Communicator.GSM.ATLib
{
    /// <summary>
    /// Asks which error reporting levels, for example (0-2), the modem supports.
    /// </summary>
    internal class GetSupportedMobileEquipmentErrorReportsCommand :
        ATCommand<GetSupportedMobileEquipmentErrorReportsResponse>
    {
        /// <summary>
        /// Command line is the command that is supposed to be sent to gsm modem
        /// </summary>
        public override string CommandLine
        {
            get { return "AT+CMEE=?"; }
        }
    }
}
