/*
 * Presents one notification per slot of a scrolling notification list. Each button reads its
 * ListIndex, fetches the notification at that index from the document and shows its ToString text.
 */
using LanriNia.Communicator.Facebook.Properties;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.Facebook.ButtonTypes.Notifications
{
    class NotificationListItem : FacebookButtonTypeBase
    {
        public const string ButtonId = "{15C59801-C04D-4b95-A174-8E676869F1B6}";

        public NotificationListItem(FacebookDocument document)
            : base(document, ButtonId, Resources.ButtonTypeNotificationListItemName, Resources.ButtonTypeNotificationListItemDescription, Resources.MainGroupName, Resources.SubNotifications)
        {
            IsList = true;
        }

        public override void UpdateButton(int buttonId, System.Collections.Generic.List<IProperty> properties)
        {
            Document.FacebookButtonVisibleNotify();
            var button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonId);
            var index = button.ButtonType.ListIndex;
            string notificationContent = GetNotificationContent(index);
            button.TextObject.Text = notificationContent;
        }

        private string GetNotificationContent(int index)
        {
            var notification = Document.GetNotification(index);
            // A missing notification yields empty text. Unlike the event list, the slot is neither
            // hidden nor made unselectable, and the constructor sets no default command.
            return notification != null ? notification.ToString() : string.Empty;
        }
    }
}
