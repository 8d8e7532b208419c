// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
namespace VSCommunicatorLib
{
    // The notification ids that the host passes to the plug-ins (ScriptDialog.Notify). The files name
    // them in several enums; an event named in two of them has one id, and no two events share one.

    public enum PluginNotificationIds
    {
        vsPluginNotifyButtonUp = 1,
        vsPluginNotifyBeforeRemoveComRes = 2,
        vsPluginNotifyAutoSelectKeyResetWait = 3,
        vsPluginNotifyWindowsDeviceChange = 4
    }

    public enum PluginEventNotify
    {
        PLUGIN_EVENT_NEW_BUTTON_CREATED = 5,
        PLUGIN_EVENT_SELECTED_PAGE_CHANGED = 6,
        PLUGIN_EVENT_RUNNING_CHANGED = 7
    }

    public enum NotificationEvent
    {
        NewPageShow = PluginEventNotify.PLUGIN_EVENT_SELECTED_PAGE_CHANGED,
        DisplayOn = 8,
        LanguageChange = 9
    }

    public enum VS3Notifications
    {
        Closing = 10
    }

    public enum CommunicatorNotify
    {
        ENotify_TabChanged = 11,
        ENotify_SettingsChanged = 12
    }

    public enum PluginDocumentNotificationType
    {
        Idle = 13
    }
}
