namespace LanriNia.Communicator.GSM.Terminal
{
    /// <summary>
    /// Describes whether a serial port is available for use.
    /// </summary>
    internal enum ComPortAvailability
    {
        ///<summary>Not found in registry.</summary>
        NotFound = 0,
        ///<summary>Port exists according to registry but is currently unavailable.</summary>
        FoundButUnavailable = 1,
        ///<summary>Port exists and is available for use.</summary>
        FoundAndAvailable = 2,
        ///<summary>Some sort of anomaly forbids further testing.</summary>
        UnknownUnaccessible = 3
    };

    /// <summary>
    /// Only ExecutionFinished means the device replied. The others end the command without a full
    /// response.
    /// </summary>
    internal enum TerminalCommandOutputResult
    {
        ExecutionFinished = 0,
        TimeOut,
        NoConnection,
        Aborted
    }

}
