using LanriNia.Communicator.Metrics;

namespace LanriNia.Communicator.EmailEngine.Utilities
{
    /// <summary>
    /// Counts the engine's sent and received messages and failures in the program's metrics.
    /// </summary>
    public static class MetricsManager
    {
        internal static void LogEmailPopServer(string server)
        {
            MetricsSingleton.Instance.StoreKeyValue(true, "EmailPopServer", server);
        }

        internal static void LogEmailSentMessages()
        {
            MetricsSingleton.Instance.IncreaseKey(true, "EmailSentMessages", 1);
        }

        internal static void LogEmailSentFailures()
        {
            MetricsSingleton.Instance.IncreaseKey(true, "EmailSentFailures", 1);
        }

        internal static void LogEmailReceivedMessages()
        {
            MetricsSingleton.Instance.IncreaseKey(true, "EmailReceivedMessages", 1);
        }

        internal static void LogEmailReceivedFailures()
        {
            MetricsSingleton.Instance.IncreaseKey(true, "EmailReceivedFailures", 1);
        }
    }
}
