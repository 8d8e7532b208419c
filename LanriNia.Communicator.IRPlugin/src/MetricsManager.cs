/*
 * Static helpers that report IR plugin usage to the shared MetricsSingleton. One records the
 * current list of unit names under a single key. The others each increment one named counter per
 * call.
 */
using System.Text;
using LanriNia.Communicator.Metrics;

namespace LanriNia.Communicator.IRPlugin
{
    internal class MetricsManager
    {
        #region Internal Methods

        internal static void LogIRUnitList(System.Collections.Generic.List<TransceiverUnit> units)
        {
            StringBuilder irUnitList = new StringBuilder();

            // Each name is wrapped by bars, so units "A" and "B" give "|A|B|"; an empty list gives
            // "|".
            irUnitList.Append("|");

            foreach( TransceiverUnit unit in units )
            {
                irUnitList.Append(unit.FriendlyName);
                irUnitList.Append("|");
            }

            // Unlike the counters below, this call passes false as the first argument.
            MetricsSingleton.Instance.StoreKeyValue(false, "InfraredUnits", irUnitList.ToString());
        }

        internal static void LogIRSignalSent()
        {
            MetricsSingleton.Instance.IncreaseKey(true, "InfraredSignalsSent");
        }

        internal static void LogIRConnectionFailures()
        {
            MetricsSingleton.Instance.IncreaseKey(true, "InfraredConnectionFailures");
        }

        internal static void LogIRGewaSignalStores()
        {
            MetricsSingleton.Instance.IncreaseKey(true, "InfraredGewaSignalStores");
        }

        #endregion
    }
}
