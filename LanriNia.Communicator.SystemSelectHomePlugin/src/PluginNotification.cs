using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.SystemSelectHomePlugin
{
    /// <summary>
    /// The notification this plug-in reacts to: another page set was opened.
    /// </summary>
    public enum PluginNotification
    {
        NOTIFY_INTERFACE_DISPLAY_CHANGED = NotifyConstants.DisplayOpen
    }
}
