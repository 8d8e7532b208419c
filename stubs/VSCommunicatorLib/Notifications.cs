// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
namespace VSCommunicatorLib
{
    // The notification ids that the host passes to the plug-ins (ScriptDialog.Notify). The files name
    // them in several enums; an event named in two of them has one id, and no two events share one.
    // The same channel carries the plug-ins' own NotifyConstants (004, 1 to 57): the button-up notice
    // is theirs, the others are kept clear of them from 101 on, or in the numbers they leave free.

    public enum PluginNotificationIds
    {
        vsPluginNotifyButtonUp = 6,
        vsPluginNotifyBeforeRemoveComRes = 101,
        vsPluginNotifyAutoSelectKeyResetWait = 102,
        vsPluginNotifyWindowsDeviceChange = 103
    }

    public enum PluginEventNotify
    {
        PLUGIN_EVENT_NEW_BUTTON_CREATED = 104,
        PLUGIN_EVENT_SELECTED_PAGE_CHANGED = 105,
        PLUGIN_EVENT_RUNNING_CHANGED = 106
    }

    public enum NotificationEvent
    {
        NewPageShow = PluginEventNotify.PLUGIN_EVENT_SELECTED_PAGE_CHANGED,
        DisplayOn = 107,
        LanguageChange = 108
    }

    public enum VS3Notifications
    {
        Closing = 10
    }

    public enum CommunicatorNotify
    {
        ENotify_TabChanged = 11,
        ENotify_SettingsChanged = 109
    }

    public enum PluginDocumentNotificationType
    {
        Idle = 110
    }
}
