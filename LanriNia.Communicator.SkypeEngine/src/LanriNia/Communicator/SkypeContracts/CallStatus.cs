namespace LanriNia.Communicator.SkypeContracts
{
    /// <summary>
    /// Status of a call. The values index the plug-in's list of call status texts (Unknown,
    /// Ringing, In progress, Finished, Missed, ..., Dialing), so they must not be renumbered.
    /// </summary>
    public enum CallStatus
    {
        Unknown = 0,
        RingingIn = 1,
        Ringing = RingingIn,
        CsRinging = RingingIn,
        InProgress = 2,
        CsInProgress = InProgress,
        Finished = 3,
        CsFinished = Finished,
        None = Finished,
        Missed = 4,
        MissedByIncoming = Missed,
        Connecting = 11,
        CsRouting = Connecting
    }
}
