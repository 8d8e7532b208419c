namespace LanriNia.Communicator.Audio.AudioLogging
{
    using LanriNia.Communicator.Utilities.Logger;

    /// <summary>
    /// Used for logging to local file and/or to production service.
    /// </summary>
    internal class Logger
    {
         /// <summary>
         /// Shared logger for the audio assembly, tagged with the "Audio" category.
         /// </summary>
         public static readonly LanriNia.Communicator.Utilities.Logger.Logger Instance =
            new LanriNia.Communicator.Utilities.Logger.Logger("Audio");
    }
}
