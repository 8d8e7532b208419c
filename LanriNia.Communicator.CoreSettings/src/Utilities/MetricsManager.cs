/*
 * Records the prevent re-selection setting under the metric key EyeTrackerPreventReselection, with
 * the text value On or Off.
 */
using LanriNia.Communicator.Metrics;

namespace LanriNia.Communicator.CoreSettings.Utilities
{
    public class MetricsManager
    {
        /// <summary>
        /// Log the status of the prevent re-selection.
        /// </summary>
        internal static void LogUseEyeTrackerPreventReselection(bool preventReselectionOn)
        {
            // Starts as On and is replaced only when the flag is false.
            string strOn = "On";
            if (!preventReselectionOn)
            {
                strOn = "Off";
            }
            MetricsSingleton.Instance.StoreKeyValue(false, "EyeTrackerPreventReselection", strOn);
        }
    }
}
