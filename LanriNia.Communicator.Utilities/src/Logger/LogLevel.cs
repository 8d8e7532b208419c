namespace LanriNia.Communicator.Utilities.Logger
{
    /// <summary>
    /// The levels of Logger.Log(level, s), from the least to the most severe.
    /// </summary>
    public enum LogLevel
    {
        Debug,
        Info,
        Warning,
        Error,
        Critical
    }
}
