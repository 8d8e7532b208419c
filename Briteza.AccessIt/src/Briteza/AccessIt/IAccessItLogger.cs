/*
 * Routes log messages through a pluggable logger, filtered by a single process-wide minimum level.
 * Info and Error pass their level to TryLog, which ignores a null logger and drops messages below
 * the current level before calling Log.
 */
namespace Briteza.AccessIt
{
    public enum AccessItLogLevel
    {
        Verbose,
        Error
    };

    public interface IAccessItLogger
    {
        void Log(string message);
    }

    public static class IAccessItLoggerExtensions
    {
        /// <summary>
        /// One level is shared by every logger, and SetLogLevel called on any instance changes it
        /// for all of them, since its logger argument is not used.
        /// </summary>
        static AccessItLogLevel LogLevel { get; set; } = AccessItLogLevel.Error;

        public static void SetLogLevel(this IAccessItLogger logger, AccessItLogLevel level)
        {
            IAccessItLoggerExtensions.LogLevel = level;
        }
        public static void Info(this IAccessItLogger logger, string message)
        {
            logger.TryLog(message, AccessItLogLevel.Verbose);
        }
        public static void Error(this IAccessItLogger logger, string message)
        {
            logger.TryLog(message, AccessItLogLevel.Error);
        }
        private static void TryLog(this IAccessItLogger logger, string message, AccessItLogLevel level)
        {
            if (logger == null)
            {
                return;
            }
            // Enum order puts Verbose below Error, so at the default Error level Info messages are
            // dropped.
            if (level < LogLevel)
            {
                return;
            }
            logger.Log(message);
        }
    }
}
