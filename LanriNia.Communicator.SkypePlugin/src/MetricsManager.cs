/*
 * Records Skype usage in the shared metrics store: one call marks Skype as in use with a fixed
 * value, and the others each add one to a named counter.
 */
using System;
using LanriNia.Communicator.Metrics;

namespace LanriNia.Communicator.SkypePlugin
{
    internal class MetricsManager
    {
        internal static void LogSkypeInUse()
        {
            MetricsSingleton.Instance.StoreKeyValue(true, "SkypeInUse", "TRUE");
        }

        internal static void LogOutgoingCall()
        {
            MetricsSingleton.Instance.IncreaseKey(true, "SkypeNumOutgoingCalls", 1);
        }

        /// <summary>
        /// The sender and argument parameters let this and the two message loggers be attached
        /// directly as event handlers; both arguments are ignored.
        /// </summary>
        internal static void LogIncomingCallReceived(object sender, EventArgs args)
        {
            MetricsSingleton.Instance.IncreaseKey(true, "SkypeNumIncomingCalls", 1);
        }

        internal static void LogNewIncomingMessageReceived(object sender, System.EventArgs args)
        {
            MetricsSingleton.Instance.IncreaseKey(true, "SkypeNumIncomingMessages", 1);
        }

        internal static void LogMessageSent(object sender, System.EventArgs args)
        {
            MetricsSingleton.Instance.IncreaseKey(true, "SkypeNumOutgoingMessages", 1);
        }
    }
}
