/*
 * Records each detected corrupted email database by adding one to a named metrics counter.
 */
using LanriNia.Communicator.Metrics;

namespace LanriNia.Communicator.Email.Utilities
{
    public class MetricsManager
    {
        internal static void LogDatabaseCorrupted()
        {
            MetricsSingleton.Instance.IncreaseKey(true, "EmailCorruptedDatabase", 1);
        }
    }
}
