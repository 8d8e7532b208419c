/*
 * Drives the background button of each slot in a list of contacts: it shows or hides the slot and
 * gives a different background to the slot holding the document's current contact. Each button's
 * list index goes through Document.GetContactListEntry to an index into the active user's contact
 * collection, and a negative entry means the slot is empty. A OnContactsChanged event from the
 * document makes the handler refresh every button of this type. The two fields hold the current
 * name and e-mail, set by OnBeforeUpdateButton and read by IsSelectedItem.
 */
using System.Collections.Generic;
using LanriNia.Communicator.ContactsPlugin.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;
using ButtonAttributes = LanriNia.Communicator.PluginUtilities.Displays.ButtonAttributes;
using VSCommunicatorLib;

namespace LanriNia.Communicator.ContactsPlugin
{
    class ContactListItemBackgroundButtonType : SelectableListButtonTypeClass<ContactsDocument>
    {
        /// <summary>
        /// Used as this type's ID in the base constructor and in UpdateButtonsByType when contacts
        /// change.
        /// </summary>
        public static string ButtonTypeID = "{7010D5D2-723B-40A5-97C8-32855DCD423C}";

        /// <summary>
        /// A null value here, stored by OnBeforeUpdateButton, makes IsSelectedItem return false.
        /// </summary>
        private string _contactNameForIsSelected = "";
        private string _contactEmailForIsSelected = "";

        public ContactListItemBackgroundButtonType(ContactsDocument document)
            : base(ButtonTypeID, Resources.ContactListItemBackgroundButtonTypeName,
                           Resources.ContactListItemBackgroundButtonTypeDescription, 
                           Resources.GroupName, Resources.ContactButtonsSubGroup) {
            // Each button has a ListIndex, and that index picks which contact slot it shows.
            IsList = true;
            Document = document;
            // Any change to the contacts repaints every button of this type, so hidden or
            // highlighted slots follow the new list.
            Document.OnContactsChanged += new ContactsDocument.ContactsChangedEventHandler(ContactsContactsChanged);
            // New buttons of this type get one default command, given by its ID.
            DefaultCommands = new List<string>();
            DefaultCommands.Add("{23B10056-BB38-4D66-88DF-616C7098AC56}");
        }

        private void ContactsContactsChanged() {
            var buttonTypeHandler = Plugin.DisplayDocument.Application.Tools.ButtonTypeHandler;
            buttonTypeHandler.UpdateButtonsByType(ButtonTypeID);
        }

        /// <summary>
        /// A slot counts as selected only when the plugin property for the active page parses as
        /// true, the slot holds a contact, and that contact's name and e-mail both equal the
        /// document's current ones.
        /// </summary>
        protected override bool IsSelectedItem(int buttonListIndex) {
            var contactsPlugin = (ContactsPlugin)Plugin;

            var selectContactOnPageChangeString = contactsPlugin.GetPluginPropertyValue("{6246C7BC-036E-4732-ABD1-CA2977BE9FBE}", Plugin.DisplayDocument.Display.ActivePage);

            // If parsing fails, selectOnPageChange stays false, so no slot is selected.
            bool.TryParse(selectContactOnPageChangeString, out bool selectOnPageChange);

            var displayDocument = Plugin.DisplayDocument;

            var contactIndex = Document.GetContactListEntry(buttonListIndex);

            // A negative entry means no contact fills this slot, so it can't be the selected one.
            if (contactIndex < 0) return false;

            var contact = displayDocument.Application.ActiveUser.UserTools.ContactCollection.GetAt((short)contactIndex);

            // The name field is checked before it is refreshed below, so a null left by
            // OnBeforeUpdateButton still blocks selection here.
            if (!selectOnPageChange || _contactNameForIsSelected == null || contact == null)
                return false;

            _contactNameForIsSelected = Document.CurrentName;
            _contactEmailForIsSelected = Document.CurrentEmail;

            // Both values must match: if the current contact is "Ann" with "ann@a", a contact
            // "Ann" with "ann@b" gives false.
            return contact.Name == _contactNameForIsSelected && contact.EMailAddress == _contactEmailForIsSelected;
        }

        /// <summary>
        /// A real button loads the current name and e-mail. A null button clears them, and that
        /// turns selection off in IsSelectedItem.
        /// </summary>
        protected override void OnBeforeUpdateButton(DisplayButton button) {
            if (button != null) {
                _contactNameForIsSelected = Document.CurrentName;
                _contactEmailForIsSelected = Document.CurrentEmail;
            }
            else {
                _contactNameForIsSelected = null;
                _contactEmailForIsSelected = null;
            }
        }

        protected override void UpdateButtonAfterSelection(int buttonID, List<IProperty> properties) {
            if (Document == null || Plugin.DisplayDocument == null) return;

            var displayDocument = Plugin.DisplayDocument;

            var button = displayDocument.Display.GetButtonFromID(buttonID);

            if (button == null) return;

            int buttonListIndex = button.ButtonType.ListIndex;
            int contactIndex = Document.GetContactListEntry(buttonListIndex);

            // The slot is visible only when its entry is 0 or more and GetAt finds a contact. In
            // every other case it is hidden.
            if (contactIndex >= 0) {
                var contact = displayDocument.Application.ActiveUser.UserTools.ContactCollection.GetAt((short)contactIndex);

                if (contact == null) {
                    button.Visible = false;
                    return;
                }

                button.Visible = true;
            }
            else {
                button.Visible = false;
            }
        }

        /// <summary>
        /// The attributes start from the button's own. Only the background changes, and only when
        /// the property parses as an int.
        /// </summary>
        protected override ButtonAttributes GetSelectedItemButtonAttributes(IDisplayButton button, List<IProperty> properties) {
            var btnAttrs = new ButtonAttributes(button);

            var contactsPlugin = (ContactsPlugin)Plugin;

            var backgroundColor = contactsPlugin.GetPluginPropertyValue("{6EE09A0B-3707-44D9-8592-B8FE1C50D584}", Plugin.DisplayDocument.Display.ActivePage);

            // The property text is read as an OLE color number, for example "255" gives BGColor
            // 255. Text that isn't a number leaves the button's own background.
            if (int.TryParse(backgroundColor, out int backgroundOleColor))
                btnAttrs.BGColor = backgroundOleColor;

            return btnAttrs;
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties) {
            var button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (button == null) return;
            
            // LockNormalText and a fixed label show the slot number in setup view instead of
            // contact data.
            button.LockNormalText = true;

            // The slot number starts at 1, so ListIndex 0 shows as the label followed by "1".
            button.FixedSetupViewText = $"{Resources.ContactListItemBackgroundButtonTypeSetupViewText} {button.ButtonType.ListIndex + 1}";
        }
    }
}
