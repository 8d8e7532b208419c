namespace LanriNia.Communicator.GSM.SMSPDULib
{
    /// <summary>
    /// PDU Types for SMS Messages
    /// </summary>
    public enum SMSType
    {
        /// <summary>
        /// Normal SMS message
        /// </summary>
        SMS = 0,
        /// <summary>
        /// SMS Status Report
        /// </summary>
        StatusReport = 1
    }
    /// <summary>
    /// indicates a submitted or received message
    /// </summary>
    public enum SMSDirection
    {
        /// <summary>
        /// Received Messages
        /// </summary>
        Received = 0,
        /// <summary>
        /// Sent Messages
        /// </summary>
        Submitted = 1
    }

    /// <summary>
    /// The values are the bit masks for the validity-period format in the first PDU octet, so
    /// Absolute is Relative plus Enhanced.
    /// </summary>
    public enum ValidityPeriodFormat
    {
        FieldNotPresent = 0,
        Relative = 0x10,
        Enhanced = 0x08,
        Absolute = 0x18
    }

    /// <summary>
    /// Sms Report Status result from sending messages.
    /// </summary>
    public enum ReportStatus
    {
        NoResponseFromSME = 98,
        NotSend = 96,
        Success = 0
    }

}
