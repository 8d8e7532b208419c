/*
 * Fills one slot of a list of display buttons with an entry from the calling contacts list, chosen
 * by that button's list index, and hides the button when the slot has no contact. The constructor
 * subscribes to the calling contacts document's scroll and change events. Each event asks the
 * document to refresh every button of this type through UpdateButtonsHelper. A "showPicture"
 * property decides whether the contact's picture is shown beside its name. That property is edited
 * through a ContactListUserControl that StartEdit creates and StopEdit reads back and releases.
 */
using System;
using System.Collections.Generic;

using LanriNia.Communicator.GSMPlugin.Properties;
using LanriNia.Communicator.GSMPlugin.UserControls;
using LanriNia.Communicator.PluginBase;

using VSCommunicatorLib;

namespace LanriNia.Communicator.GSMPlugin.ButtonTypes
{
    internal class CallingContactListItemButtonType : PluginButtonTypeClass<GSMDocument>
    {
        private const string ShowContactPictureProperty = "showPicture";
        /// <summary>
        /// Declared with new to hide the base ID. It is public so the scroll status button type can
        /// count how many buttons of this type the active page holds.
        /// </summary>
        public new const string ButtonTypeID = "{2B463E82-69A0-4196-9F02-D946691A8935}";

        /// <summary>
        /// Holds the editing control from StartEdit until StopEdit, which reads it and then sets it
        /// back to null.
        /// </summary>
        private ContactListUserControl _userControl;
        private readonly CallHandler _callHandler;

        public CallingContactListItemButtonType(GSMDocument document) : base(ButtonTypeID, Resources.CallingContactListItemButtonTypeName, Resources.CallingContactListItemButtonTypeDescription, Resources.DialMainCommandGroupName, Resources.ContactButtonTypeSubGroupName)
        {
            // Marks this type as a list, so UpdateButton can use each button's ListIndex as its
            // position in the contact list.
            IsList = true;
            Document = document;
            _callHandler = Document.CallHandler;

            // Both handlers redraw all buttons of this type, so a scroll or a change to the list
            // shows the new entries in every slot.
            _callHandler.CallingContactsDocument.ContactsScrolled += CallingContactsScrolled;
            _callHandler.CallingContactsDocument.Contacts.ContactsChanged += Calling;

            DefaultCommands = new List<String>();
            DefaultCommands.Add("{225B6429-776A-4a40-A2D4-B50B603578BA}");
        }

        private void CallingContactsScrolled()
        {
            Document.UpdateButtonsHelper(ButtonTypeID, false);
        }

        private void Calling()
        {
            Document.UpdateButtonsHelper(ButtonTypeID, false);
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            DisplayButton but = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (but != null)
            {
                // The button's list position decides which entry of the calling contacts list it
                // shows.
                int index = but.ButtonType.ListIndex;

                String showPicture = GetPropertyValue(properties, ShowContactPictureProperty);

                // The picture is shown unless the property is exactly "0". A missing (null) value
                // or any other text also shows it, because String.Compare only returns 0 for an
                // equal string.
                bool showContactPicture = true;

                if (String.Compare(showPicture, "0") == 0)
                {
                    showContactPicture = false;
                }

                Contact contact;
                contact = Document.CallHandler.CallingContactsDocument.GetContactListEntry(index);

                // No entry at this index. Picture and text are cleared before hiding, so the
                // button holds no data from an earlier contact.
                if (contact == null)
                {
                    but.PictureFileName = String.Empty;
                    but.TextObject.Text = String.Empty;

                    but.Visible = false;
                    return;
                }

                if (showContactPicture)
                {
                    but.PictureFileName = contact.PictureFilePath;
                    but.TextObject.Text = contact.Name;

                    but.Visible = true;
                }
                else
                {
                    // PictureFileName is cleared here, as for slots with no contact.
                    but.PictureFileName = String.Empty;
                    but.TextObject.Text = contact.Name;

                    but.Visible = true;
                }
            }
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayButton but = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (but != null)
            {
                but.LockNormalText = true;

                but.FixedSetupViewText = Resources.CallingContactListItemButtonTypeSetupViewText + " " + (but.ButtonType.ListIndex + 1);
            }
        }

        public override ButtonPropertiesUserControl StartEdit(List<IProperty> properties)
        {
            if (_userControl == null)
            {
                _userControl = new ContactListUserControl();
            }

            string showPicture = GetPropertyValue(properties, ShowContactPictureProperty);

            // "1" or an empty value ticks the picture option, the same default UpdateButton
            // applies. Any other value unticks it.
            if (String.Compare(showPicture, "1") == 0 || showPicture.Equals(""))
            {
                _userControl.ShowContactPicture = 1;
            }
            else
            {
                _userControl.ShowContactPicture = 0;
            }

            return _userControl;
        }

        public override List<IProperty> StopEdit()
        {
            var properties = new List<IProperty>();

            // If StartEdit never ran there is no control, and an empty property list is returned.
            if (_userControl != null)
            {
                int ShowContactPicture = _userControl.ShowContactPicture;
                properties.Add(new PropertyClass(ShowContactPictureProperty, ShowContactPicture.ToString()));
            }

            // Dropping the control makes the next StartEdit build a fresh one.
            _userControl = null;

            return properties;
        }
    }
}
