/*
 * Shows the contact list on display buttons. One list-type button type fills each button with the
 * contact at that button's list index. A second type shows which range of contacts is currently
 * visible. Both types subscribe, in their constructors, to the contacts document's scroll event
 * and to the contact collection's change event, and refresh all buttons of their own type when
 * either fires. The item type keeps one editing control between StartEdit and StopEdit to read and
 * write its single showPicture property.
 */
using System;
using System.Collections.Generic;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Email.Actions;
using LanriNia.Communicator.Email.Engine;
using LanriNia.Communicator.Email.UserControls;
using LanriNia.Communicator.Email.Utilities;
using LanriNia.Communicator.Email.Properties;

namespace LanriNia.Communicator.Email.ButtonTypes
{
    /// <summary>
    /// Class that implements the Email contact list item button type. 
    /// This button type allows the user to display one item in the contact list (sender/receiver - Name and Email address) at a certain index 
    /// </summary>
    class ContactListItemButtonType : PluginButtonTypeClass<EmailDocument>
    {
        /// <summary>
        /// Identifier passed to the base class and to Plugin.RefreshButton. The scroll status type
        /// also reads it to find the item buttons on the active page.
        /// </summary>
        public const string ButtonTypeID = "{E6A658DB-6DE9-4e29-B14A-94FC5EC0C162}";

        // property names
        private const string ShowContactPictureProperty = "showPicture";

        // user control associated with this button type
        private ContactListUserControl _userControl;

        /// <summary>
        /// Constructor that initializes the plugin button type
        /// </summary>
        public ContactListItemButtonType(EmailDocument document)
            : base(ContactListItemButtonType.ButtonTypeID, Resources.ContactListItemButtonTypeName, Resources.ContactListItemButtonTypeDescription, Resources.ButtonTypeGroupName, Resources.ContactButtonTypeSubGroupName)
        {
            // Marks this as a list type, so each button carries a ListIndex that picks which
            // contact slot it shows and numbers its setup label.
            this.IsList = true;

            this.Document = document;
            // Both scrolling and changes to the contacts change which contact sits at each list
            // index, so either event refreshes every button of this type.
            this.Document.ContactsDocument.ContactsScrolled += RefreshButton;
            this.Document.ContactsDocument.Contacts.ContactsChanged += RefreshButton;

            //// initialise default commands
            this.DefaultCommands = new List<string>();
            this.DefaultCommands.Add("{10CA241D-C5C9-4f41-BF4D-99CF5E632CDF}");
        }

        /// <summary>
        /// Does nothing until both the document and the display document exist. It then looks up
        /// the contact for the button's list index and either shows that contact or hides the
        /// button.
        /// </summary>
        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            if (this.Document != null && this.Plugin.DisplayDocument != null)
            {
                DisplayDocument displayDocument = this.Plugin.DisplayDocument;
                DisplayButton displayButton = displayDocument.Display.GetButtonFromID(buttonID);
                if (displayButton != null)
                {
                    // get property
                    string showContactPictureStr = this.GetPropertyValue(properties, ShowContactPictureProperty);
                    bool showContactPicture = true;
                    // Only the exact string "0" turns the picture off. A missing, empty or any
                    // other value keeps the default of true, which matches StartEdit treating ""
                    // as on.
                    if (string.Compare(showContactPictureStr, "0", false) == 0)
                    {
                        showContactPicture = false;
                    }

                    int listIndex = displayButton.ButtonType.ListIndex;
                    Contact contact = this.Document.ContactsDocument.GetContactListEntry(listIndex);

                    // A null entry means there is no contact for this slot. Picture and text are
                    // cleared as well as visibility, so no earlier contact's data stays on the
                    // hidden button.
                    if (contact == null)
                    {
                        // hide 
                        displayButton.PictureFileName = "";
                        displayButton.TextObject.Text = "";
                        displayButton.Visible = false;
                    }
                    else
                    {
                        // refresh image
                        if (showContactPicture)
                        {
                            displayButton.PictureFileName = contact.PictureFilePath;
                            displayButton.TextObject.Text = contact.Name;
                            displayButton.Visible = true;
                        }
                        else
                        {
                            // With pictures off, only the text and visibility are set;
                            // PictureFileName is not touched.
                            displayButton.TextObject.Text = contact.Name;
                            displayButton.Visible = true;
                        }
                    }
                }
            }
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = this.Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (button != null)
            {
                button.LockNormalText = true;
                // The label is numbered from one: ListIndex 0 shows the setup text followed by "
                // 1".
                int buttonIndex = (button.ButtonType.ListIndex + 1);
                button.FixedSetupViewText = Resources.ContactListItemButtonTypeSetupViewText + " " + (buttonIndex);
            }
        }

        /// <summary>
        /// Reuses the control if one already exists, then loads it from the property: "1" or ""
        /// give 1, and anything else gives 0.
        /// </summary>
        public override ButtonPropertiesUserControl StartEdit(List<IProperty> properties)
        {
            if (this._userControl == null)
            {
                // create user control
                this._userControl = new ContactListUserControl();
            }

            string showContactPictureStr = this.GetPropertyValue(properties, ShowContactPictureProperty);
            if (string.Compare(showContactPictureStr, "1", false) == 0 || showContactPictureStr.Equals(""))
            {
                this._userControl.ShowContactPicture = 1;
            }
            else
            {
                this._userControl.ShowContactPicture = 0;
            }

            return this._userControl;
        }

        /// <summary>
        /// Writes the control's value back as showPicture "0" or "1" and then drops the control, so
        /// the next StartEdit builds a fresh one. Without a prior StartEdit the returned list is
        /// empty.
        /// </summary>
        public override List<IProperty> StopEdit()
        {
            List<IProperty> properties = new List<IProperty>();
            if (this._userControl != null)
            {
                int showContactPicture = this._userControl.ShowContactPicture;
                properties.Add(new PropertyClass(ShowContactPictureProperty, showContactPicture.ToString()));
            }

            this._userControl = null;

            return properties;
        }

        /// <summary>
        /// Shared handler for both subscriptions. It refreshes all buttons of this type, not only
        /// the affected ones.
        /// </summary>
        private void RefreshButton()
        {
            this.Plugin.RefreshButton(ContactListItemButtonType.ButtonTypeID);
        }
    }

    /// <summary>
    /// Class that implements the Email contact list scroll buttons and scroll status buttons type.
    /// </summary>
    class ContactListScrollStatusButtonType : PluginButtonTypeClass<EmailDocument>
    {
        public const string ButtonTypeID = "{FDB10F07-3FD9-4641-8C1C-17A1E9B7F102}";

        /// <summary>
        /// Constructor that initializes the plugin button type
        /// </summary>
        public ContactListScrollStatusButtonType(EmailDocument document)
            : base(ContactListScrollStatusButtonType.ButtonTypeID, Resources.ContactListScrollStatusButtonTypeName, Resources.ContactListScrollStatusButtonTypeDescription, Resources.ButtonTypeGroupName, Resources.ContactButtonTypeSubGroupName)
        {
            this.Document = document;
            // Same two events as the item type, so the shown range stays in step with the item
            // buttons.
            this.Document.ContactsDocument.ContactsScrolled += RefreshButton;
            this.Document.ContactsDocument.Contacts.ContactsChanged += RefreshButton;
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = this.Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                // update
                int contactsCount = this.Document.ContactsDocument.Contacts.Count;
                int contactListOffset = this.Document.ContactsDocument.ContactListOffset;
                // The window size is the highest list index among item buttons on the active page
                // plus one, so it follows how many item buttons the page holds.
                int contactListSize = this.Plugin.DisplayDocument.Display.ActivePage.GetHighestListIndexByType(ContactListItemButtonType.ButtonTypeID) + 1;

                // Example: 10 contacts, offset 4 and window 5 give start min(5,10)=5 and end
                // max(5,min(9,10))=9. With no contacts, start and end are both 0, and the Max
                // keeps end from dropping below start.
                int startScrollStatus = Math.Min(contactListOffset + 1, contactsCount);
                int endScrollStatus = Math.Max(startScrollStatus, Math.Min(contactListOffset + contactListSize, contactsCount));
                // Equal bounds use the single-value SCROLLSTATUS_ZERO format with start and total.
                // This covers an empty list, or one visible contact such as offset 9 of 10, which
                // gives 10 and 10.
                if (startScrollStatus == endScrollStatus)
                {
                    button.TextObject.Text = string.Format(Resources.SCROLLSTATUS_ZERO, startScrollStatus, contactsCount);
                }
                else
                {
                    button.TextObject.Text = string.Format(Resources.SCROLLSTATUS, startScrollStatus, endScrollStatus, contactsCount);
                }
            }
        }
        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = this.Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (button != null)
            {
                button.FixedSetupViewText = Resources.EmailFolderScrollStatusButtonSetupViewText;
                button.LockNormalText = true;
            }
        }

        private void RefreshButton()
        {
            this.Plugin.RefreshButton(ContactListScrollStatusButtonType.ButtonTypeID);
        }
    }
}
