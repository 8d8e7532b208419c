/*
 * Converts times to whole milliseconds since 1970-01-01 UTC. Integer division drops leftover
 * ticks, so 15,000 ticks (1.5 ms) becomes 1.
 */
using System;
using System.Globalization;

namespace LanriNia.Communicator.SkypeEngine.Utilities
{
    internal class TimeConverter
    {
        private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, 0, new GregorianCalendar(), DateTimeKind.Utc);

        public static long CurrentTimeMillis()
        {
            DateTime cur_time = DateTime.UtcNow;
            return (cur_time.Ticks - Epoch.Ticks) / TimeSpan.TicksPerMillisecond;
        }

        /// <summary>
        /// Uses `Ticks` without checking `Kind`, so a local or unspecified time is counted as if it
        /// were UTC. A time before 1970 gives a negative result.
        /// </summary>
        public static long DateTimeMillis(DateTime dateTime)
        {
            return (dateTime.Ticks - Epoch.Ticks) / TimeSpan.TicksPerMillisecond;
        }
    }
}
