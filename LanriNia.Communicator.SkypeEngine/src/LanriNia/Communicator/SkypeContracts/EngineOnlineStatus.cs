namespace LanriNia.Communicator.SkypeContracts
{
    /// <summary>
    /// Online status of the user or a contact as the engine reports it. Every status above Offline
    /// counts as online when contact lists are sorted.
    /// </summary>
    public enum EngineOnlineStatus
    {
        Unknown = 0,
        CstatDontknow = Unknown,
        Offline = 1,
        Online = 2,
        Away = 3,
        DND = 4,
        DoNotDisturb = DND,
        Invisible = 5,
        Blocked = 6
    }
}
