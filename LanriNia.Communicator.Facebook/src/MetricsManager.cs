/*
 * Static helpers that record plugin usage in the shared metrics singleton: one key is stored as
 * TRUE, and two counters each go up by one on every call.
 */
using LanriNia.Communicator.Metrics;

namespace LanriNia.Communicator.Facebook
{
    internal class MetricsManager
    {
        #region Public functions

        internal static void LogFacebookInUse()
        {
            MetricsSingleton.Instance.StoreKeyValue(true, "FacebookInUse", "TRUE");
        }

        internal static void LogFacebookPostWritten()
        {
            MetricsSingleton.Instance.IncreaseKey(true, "FacebookPostsWritten", 1);
        }

        internal static void LogFacebookPictureUploaded()
        {
            MetricsSingleton.Instance.IncreaseKey(true, "FacebookPicturesUploaded", 1);
        }
        #endregion
    }
}
