/*
 * Callback signature for IGSMApplication.LogEvent, receiving one LogItem.
 */
namespace LanriNia.Communicator.GSMContracts
{
    public delegate void LogHandler(LogItem item);
}
