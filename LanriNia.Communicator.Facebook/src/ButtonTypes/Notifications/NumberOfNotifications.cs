/*
 * Labels a button with the notifications text and appends the unread count when at least one
 * notification is unread.
 */
using System.Collections.Generic;
using System.Linq;
using LanriNia.Communicator.Facebook.Properties;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.Facebook.ButtonTypes.Notifications
{
    class NumberOfNotifications : FacebookButtonTypeBase
    {
        public const string ButtonId = "{7575942C-9EB0-416c-9E46-8351C19855AF}";

        public NumberOfNotifications(FacebookDocument document)
            : base(document, ButtonId, Resources.ButtonTypeNumberOfNotificationsName, Resources.ButtonTypeNumberOfNotificationsDescription, Resources.MainGroupName, Resources.SubNotifications)
        {
        }

        public override void UpdateButton(int buttonId, List<IProperty> properties)
        {
            var button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonId);
            int numberUnreadNotifications = GetNumberOfUnreadNotifications();
            // Example: with 3 unread notifications the text is the DisplayNotifications resource
            // followed by ": 3". With none, it is the resource alone, with no count.
            button.TextObject.Text = numberUnreadNotifications != 0 ? string.Format("{0}: {1}", Resources.DisplayNotifications, numberUnreadNotifications) : Resources.DisplayNotifications;
        }

        private int GetNumberOfUnreadNotifications()
        {
            // Unlike the other button types, the visible-button notification is made here, after
            // the button lookup, instead of as the first step of UpdateButton.
            Document.FacebookButtonVisibleNotify();
            var notifications = Document.GetNotifications();
            return notifications.Count(nots => nots.Unread);
        }
    }
}
