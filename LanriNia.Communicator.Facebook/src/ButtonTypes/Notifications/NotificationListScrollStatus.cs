/*
 * Presents the scroll status text of the notification list.
 */
using LanriNia.Communicator.Facebook.Properties;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.Facebook.ButtonTypes.Notifications
{
    class NotificationListScrollStatus : FacebookButtonTypeBase
    {
        public const string ButtonId = "{3DB85888-6F54-4b6b-BFCF-9AAD4B9CBF33}";

        public NotificationListScrollStatus(FacebookDocument document)
            : base(document, ButtonId, Resources.ButtonTypeNotificationListScrollStatusName, Resources.ButtonTypeNotificationListScrollStatusDescription, Resources.MainGroupName, Resources.SubNotifications)
        {
        }

        public override void UpdateButton(int buttonId, System.Collections.Generic.List<IProperty> properties)
        {
            Document.FacebookButtonVisibleNotify();
            var button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonId);
            // Keyed by NotificationListItem.ButtonId rather than this type's own id, so the text
            // tracks the list of notification slots. The two ids must stay in step for the status
            // to match what the list shows.
            button.TextObject.Text = Document.GetListScrollStatus(NotificationListItem.ButtonId);
        }
    }
}
