/*
 * Shows each contact's picture in its slot of a list of contacts and hides slots with no contact.
 * Each button's ListIndex goes through Document.GetContactListEntry to an index into the active
 * user's contact collection. A OnContactsChanged event from the document refreshes every button of
 * this type through the handler.
 */
using System.Collections.Generic;
using LanriNia.Communicator.ContactsPlugin.Properties;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.ContactsPlugin
{
    class ContactListItemPictureButtonType : PluginButtonTypeClass<ContactsDocument>
    {
        public const string ButtonTypeID = "{5180479D-F634-4A0C-B066-4EA8C3E7745E}";

        public ContactListItemPictureButtonType(ContactsDocument document)
            : base(ButtonTypeID, Resources.ContactListItemPictureButtonTypeName,
                           Resources.ContactListItemPictureButtonTypeDescription,
                           Resources.GroupName, Resources.ContactButtonsSubGroup) {
            // The button's ListIndex picks which contact slot it shows.
            IsList = true;
            Document = document;
            // Contact changes repaint all buttons of this type, so pictures follow the new list.
            Document.OnContactsChanged += new ContactsDocument.ContactsChangedEventHandler(ContactsContactsChanged);
        }

        private void ContactsContactsChanged() {
            var buttonTypeHandler = Plugin.DisplayDocument.Application.Tools.ButtonTypeHandler;
            buttonTypeHandler.UpdateButtonsByType(ButtonTypeID);
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            // With no document or display document yet there is nothing to map, so the button
            // stays as it is.
            if (Document == null || Plugin.DisplayDocument == null) return;

            var displayDocument = Plugin.DisplayDocument;

            var button = displayDocument.Display.GetButtonFromID(buttonID);

            if (button == null) return;

            int buttonListIndex = button.ButtonType.ListIndex;
            // A negative entry means this slot has no contact.
            int contactIndex = Document.GetContactListEntry(buttonListIndex);

            if (contactIndex >= 0) { 
                // GetAt takes a short, so the entry is cast to one.
                var contact = displayDocument.Application.ActiveUser.UserTools.ContactCollection.GetAt((short)contactIndex);

                if (contact == null) {
                    // Clearing the picture before hiding keeps an empty slot from keeping an old
                    // contact's image.
                    button.PictureFileName = "";
                    button.Visible = false;
                    return;
                }

                // The button takes the contact's Picture value as its picture file name.
                button.PictureFileName = contact.Picture;
                button.Visible = true;
            }
            else {
                button.PictureFileName = "";
                button.Visible = false;
            }
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties) {
            var button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (button == null) return;
            
            // In setup view each button shows a fixed label with its slot number, counted from 1,
            // for example ListIndex 2 shows "3".
            button.LockNormalText = true;

            button.FixedSetupViewText = $"{Resources.ContactListItemPictureButtonTypeSetupViewText} {button.ButtonType.ListIndex + 1}";
        }
    }
}
