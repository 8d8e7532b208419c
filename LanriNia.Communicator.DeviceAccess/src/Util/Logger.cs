/*
 * Gives this assembly one utilities logger named "DeviceAccess", built lazily and thread-safely on
 * first access to Instance.
 */
using System;
using Logger = LanriNia.Communicator.Utilities.Logger;

namespace LanriNia.Communicator.DeviceAccess.Util
{
    internal class Logger
    {
        /// <summary>
        /// Logger::Logger names the utilities type through the alias, avoiding a clash with this
        /// class's own name.
        /// </summary>
        private static readonly Lazy<Logger::Logger> LoggerInstance = new Lazy<Logger::Logger>(() => new Logger::Logger("DeviceAccess"));

        internal static Logger::Logger Instance
        {
            get
            {
                return LoggerInstance.Value;
            }
        }
    }
}
