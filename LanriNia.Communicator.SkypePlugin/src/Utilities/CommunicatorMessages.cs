using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.SkypePlugin.Utilities
{
    /// <summary>
    /// The notifications the plug-in reacts to: the host's page and user changes, and the
    /// Skype-specific ones, numbered after the host's own.
    /// </summary>
    internal enum CommunicatorMessages
    {
        CM_PAGE_CHANGED = NotifyConstants.PageOpen,
        CM_SELECTED_CHANGED = NotifyConstants.UserChange,
        CM_SKYPE_USER_PRESENCE_CHANGED = NotifyConstants.LicenseChanged + 1,
        CM_SKYPE_CONFIG_CHANGED,
        CM_CONNECTION_GAINED
    }
}
