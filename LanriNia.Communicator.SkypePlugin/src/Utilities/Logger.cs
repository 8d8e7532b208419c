/*
 * Holds one shared logger instance, created with the name SkypePlugin.
 */
namespace LanriNia.Communicator.SkypePlugin.Utilities
{
    class Logger
    {
        public static readonly LanriNia.Communicator.Utilities.Logger.Logger Instance = new LanriNia.Communicator.Utilities.Logger.Logger("SkypePlugin");
    }
}
