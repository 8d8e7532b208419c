/*
 * Enumerations that name the numeric codes used in GSM AT command parameters and responses. They
 * cover current-call entries, caller line identification, message deletion and format, new-message
 * indication settings, phone activity and functionality, and number types and plans. They also
 * cover the priorities of queued AT events and the result of a command. Each member's value is set
 * explicitly, so a code read from the modem can be cast straight to the enum. Codes with no member
 * still cast, but to an unnamed value.
 */
namespace LanriNia.Communicator.GSM.ATLib
{
    /// <summary>
    /// Call mode field of a current-call entry; Unknown is 9, after the eight combined voice, data
    /// and fax modes.
    /// </summary>
    internal enum CLCCEntryMode
    {
        Voice = 0,
        Data = 1,
        Fax = 2,
        VoiceFollowedByFax_VoiceMode = 3,
        AlternatingVoiceData_VoiceMode = 4,
        AlternatingVoiceFax_VoiceMode = 5,
        VoiceFollowedByData_DataMode = 6,
        AlternatingVoiceData_DataMode = 7,
        AtlernatingVoiceFax_FaxMode = 8,
        Unknown = 9
    }

    /// <summary>
    /// State field of a current-call entry; MO names calls this phone placed and MT names calls it
    /// receives.
    /// </summary>
    internal enum CLCCEntryState
    {
        Active = 0,
        Held = 1,
        DialingMOCall = 2,  // mobile originated (MO) call
        AlertingMOCall = 3,  // mobile originated (MO) call
        IncomingMTCall = 4, // mobile terminatd (MT) call
        WaitingMTCall = 5
    }

    internal enum CLCCEntryDirection
    {
        MobileOriginatedCall = 0,
        MobileTerminatedCall = 1
    }

    internal enum CLCCEntryMPTY
    {
        NotOneOfMultiparty = 0,
        OneOfMultiparty = 1, 
    }

    /// <summary>
    /// Undefined is -1, outside the non-negative codes, so it can stand for a value that was never
    /// set.
    /// </summary>
    internal enum CLIValidity
    {
        Undefined = -1,
        CLIValid = 0,
        CLIWitheldByOriginator = 1,
        CLINotAvailable = 2
    }

    internal enum CallingLineIdentificationPresentationStatus
    {
        Disable = 0,
        Enable = 1
    }

    internal enum CallingLineIdentificationPresentationNetworkStatus
    {
        CLIPNotProvisioned = 0,
        CLIPProvisioned = 1,
        Unknown = 2
    }

    internal enum CellularResultCode
    {
        ExtendedFormatDisabled = 0,
        ExtendedFormatEnabled = 1
    }

    /// <summary>
    /// Values 0 to 4 delete ever wider sets of messages; the -1 member sits apart from these codes.
    /// </summary>
    internal enum DeleteMessageFlag
    {
        DeleteSpecifiedMessageNoFlag = -1,
        DeleteSpecifiedMessage = 0,
        DeleteAllReadMessages = 1,
        DeleteAllReadAndSentMessages = 2,
        DeleteAllReadSentAndUnsentMessages = 3,
        DeleteAllMessages = 4
    }

    internal enum MessageFormat
    {
        PduMode = 0,
        TextMode = 1
    }

    internal enum MessageStatus
    {
        RecUnread = 0,
        RecRead = 1,
        StoUnsent = 2,
        StoSent = 3,
        All = 4
    }

    /// <summary>
    /// Each new-message indication enum reserves -1 as Undefined next to its non-negative codes.
    /// </summary>
    internal enum NewMessageIndicationBFR
    {
        Undefined = -1,
        FlushBuffer = 0,
        ClearBuffer = 1
    }


    internal enum NewMessageIndicationBM
    {
        Undefined = -1,
        NoCBMIndicationsToTE = 0,
        IndicateMemoryLocation = 1,
        RouteCBMsToTE = 2,
        RouteClass3CBMsToTE = 3
    }


    internal enum NewMessageIndicationDS
    {
        Undefined = -1,
        NoSmsStatusReportsToTE = 0,
        SmsStatusReportsToTe = 1,
        IndicateMemoryLocation = 2
    }

    internal enum NewMessageIndicationMT
    {
        Undefined = -1,
        NoSMSDeliver = 0,
        IndicateMemoryLocation = 1,
        RouteClass1AndClass3ToTE = 2,
        RouteClass3ToTe = 3
    }

    internal enum NewMessageIndicationsMode
    {
        Undefined = -1,
        BufferResultCodesInTA = 0,
        DiscardResultCodesWhenTATELinkIsReserved = 1,
        BufferResultCodesInTAWhenTATELinkIsReserved = 2,
        ForwardResultCodesToTE = 3
    }

    internal enum PhoneActivityStatus
    {
        Ready = 0,
        Unavailable = 1,
        Unknown = 2,
        Ringing = 3,
        CallInProgress = 4,
        Asleep = 5
    }

    internal enum PhoneFunctionality
    {
        MinimumFunctionality = 0,
        FullFunctionality = 1,
        DisablePhoneTransmitRFCircuitsOnly = 2,
        DisablePhoneReceiveRFCircuitsOnly = 3,
        DisablePhoneBothTransmitAndReceiveRFCircuits = 4
    }

    /// <summary>
    /// The highest type code is 7, so every member fits in three bits.
    /// </summary>
    internal enum BCDNumberType
    {
        Unknown = 0,
        InternationalNumber = 1,
        NationalNumber = 2,
        NetworkSpecificNumber = 3,
        DedicatedAccessShortCode = 4,
        Reserved1 = 5,
        Reserved2 = 6,
        ReservedForExtension = 7
    }

    /// <summary>
    /// Plan codes skip numbers and end at 15, so they fit in four bits.
    /// </summary>
    internal enum BCDNumberingPlan
    {
        Unknown = 0,
        ISDNAndTelephonyNumberingPlan = 1,
        DataNubmeringPlan = 3,
        TelexNumberingPlan = 5,
        NationalNumberingPlan = 8,
        PrivateNumberingPlan = 9,
        ReservedForExtension = 15
    }

    internal enum SubAddressType
    {
        Undefefined = -1,
        NSAP = 0,
        Reserved = 1,
        UserSpecified = 2
    }

    /// <summary>
    /// HIGH has the smallest number; the queue that uses these values decides which end is served
    /// first.
    /// </summary>
    internal enum ATEventPriority
    {
        HIGH = 10,
        NORMAL = 20,
        LOW = 30
    }

    /// <summary>
    /// Values 0 to 4 describe what the modem answered, while the last three describe the terminal
    /// link or waiting.
    /// </summary>
    internal enum ATCommandOutputResult
    {
        OK = 0,
        Error = 1,
        CMEError = 2,
        CMSError = 3,
        ParseError = 4,
        NoWaitForResponse = 5,
        TerminalNoConnection = 6,
        TerminalTimeOut = 7

    }
}
