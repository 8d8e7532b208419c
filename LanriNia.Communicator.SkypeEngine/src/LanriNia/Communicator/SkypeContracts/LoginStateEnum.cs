namespace LanriNia.Communicator.SkypeContracts
{
    /// <summary>
    /// Sign-in state of the engine: LoggedOut, LoggingIn, LoggedIn, LoggingOut, or Failed.
    /// </summary>
    public enum LoginStateEnum
    {
        LoggedOut = 0,
        SignedOut = LoggedOut,
        LoggingIn = 1,
        NotLoggedIn = LoggingIn,
        LoggedIn = 2,
        SignedIn = LoggedIn,
        LoggingOut = 3,
        Failed = 4,
        FailedLogin = Failed
    }
}
