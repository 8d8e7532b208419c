/*
 * Selects the contact shown on the pressed contact list button, then clears that contact's unread
 * message and missed call entries. The index is the button's slot plus the contact list scroll
 * offset and must be below TotalItemsCount.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.SkypePlugin.ButtonTypes.Contact;
using LanriNia.Communicator.SkypePlugin.Properties;
using LanriNia.Communicator.SkypePlugin.Utilities;

namespace LanriNia.Communicator.SkypePlugin.Commands
{
    public class SelectContactAction : PluginCommandClass<SkypeDocument>
    {
        public static string CommandID { get { return "{C615D537-C8DB-4634-B600-27C365A9B160}"; } }

        public SelectContactAction()
            : base(CommandID,
                   Resources.SelectContactCommandName,
                   Resources.SelectContactCommandDescription,
                   Resources.MainGroupName,
                   Resources.ContactListSubGroup)
        {
        }

        public override void Execute(List<IProperty> properties)
        {
            var pressedButton = Plugin.DisplayDocument.PressedButton;

            if (pressedButton != null
                && ButtonTypes.ButtonTypeExtensions.ContactListButtons.Contains(pressedButton.ButtonType.ButtonTypeID))
            {
                int foundIndex = pressedButton.ButtonType.ListIndex + Document.ContactListScroll.CurrentScrollIndex;

                if (foundIndex < Document.ContactListScroll.TotalItemsCount)
                {
                    Document.SelectedContactIndex = foundIndex;
                    // These calls come after the index is set so they act on the newly selected
                    // contact.
                    Document.DeleteSelectedUnreadMessages();
                    Document.DeleteSelectedMissedCall();
                }
            }

            // Runs even when no valid contact was hit, so the layout is updated on every press.
            Plugin.UpdateLayoutAfterContactSelection();
        }
    }
}
