namespace LanriNia.Communicator.GSM.Terminal
{
    /// <summary>
    /// Describes a command line sent through the terminal and the
    /// responses that mark its end.
    /// </summary>
    interface ITerminalCommand
    {
        //Gets
        string CommandLine { get; }
        /// <summary>
        /// Any response line that matches one of these ends the command.
        /// </summary>
        string[] ResponseTerminators { get; }
        string UnfinishedLineResponseTerminator { get; }
    }
}
