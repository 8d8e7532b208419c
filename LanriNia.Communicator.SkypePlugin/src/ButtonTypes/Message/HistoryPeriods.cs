/*
 * Declares an assembly-internal enum that repeats the same five history periods, in the same
 * order, as the public HistoryPeriod.
 */
using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.SkypePlugin.Utilities;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.Metrics;

namespace LanriNia.Communicator.SkypePlugin.ButtonTypes.Message
{
    enum HistoryPeriods
    {
        Yesterday,
        Days30,
        Months3,
        Months6,
        Year
    }
}
