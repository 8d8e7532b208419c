/*
 * Fills each slot of a list of contacts with that contact's name and hides slots with no contact.
 * Each button's ListIndex goes through Document.GetContactListEntry to an index into the active
 * user's contact collection. Any contact change in the document makes the handler refresh every
 * button of this type.
 */
using System.Collections.Generic;
using LanriNia.Communicator.ContactsPlugin.Properties;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.ContactsPlugin
{
    class ContactListItemNameButtonType : PluginButtonTypeClass<ContactsDocument>
    {
        public const string ButtonTypeID = "{AA2857E6-B060-4BD2-8DFD-0DE2E72BE0C6}";

        public ContactListItemNameButtonType(ContactsDocument document)
            : base(ButtonTypeID, Resources.ContactListItemNameButtonTypeName,
                           Resources.ContactListItemNameButtonTypeDescription,
                           Resources.GroupName, Resources.ContactButtonsSubGroup) {
            // The button's ListIndex picks which contact slot it shows.
            IsList = true;
            Document = document;
            // When the document raises OnContactsChanged, all buttons of this type are refreshed,
            // so names follow the new list.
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

                // If the lookup finds nothing, the text is cleared and the button hidden, the same
                // as for an empty slot.
                if (contact == null) {
                    button.TextObject.Text = "";
                    button.Visible = false;
                    return;
                }

                button.TextObject.Text = contact.Name;
                button.Visible = true;
            }
            else {
                button.TextObject.Text = "";
                button.Visible = false;
            }
        }

        /// <summary>
        /// In setup view each button shows a fixed label with its slot number, counted from 1,
        /// instead of a contact name.
        /// </summary>
        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties) {
            var button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (button == null) return;
            
            // This stops the normal text from changing while the fixed label is shown.
            button.LockNormalText = true;

            button.FixedSetupViewText = $"{Resources.ContactListItemNameButtonTypeSetupViewText} {button.ButtonType.ListIndex + 1}";
        }
    }
}
