/*
 * Shows which range of the calling contacts list is currently on screen, and out of how many
 * contacts. The range is recomputed whenever the list is scrolled or its contacts change, through
 * the same document refresh that the list item buttons use. The visible count comes from the
 * highest list index that the active page gives to CallingContactListItemButtonType buttons.
 */
using System;
using System.Collections.Generic;

using LanriNia.Communicator.GSMPlugin.Properties;
using LanriNia.Communicator.PluginBase;

using VSCommunicatorLib;

namespace LanriNia.Communicator.GSMPlugin.ButtonTypes
{
    internal class CallingContactListScrollStatusButtonType : PluginButtonTypeClass<GSMDocument>
    {
        /// <summary>
        /// Declared private and with new to hide the base ID. The event handlers pass this value to
        /// refresh only this type's buttons.
        /// </summary>
        private new const string ButtonTypeID = "{84D34384-197B-4b95-9049-B65F80FDE7D0}";
        private readonly CallHandler _callHandler;

        public CallingContactListScrollStatusButtonType(GSMDocument document)
            : base(
                ButtonTypeID, Resources.CallingContactListScrollStatusButtonTypeName,
                Resources.CallingContactListScrollStatusButtonTypeDescription, Resources.MainGroupName,
                Resources.ContactButtonTypeSubGroupName)

        {
            Document = document;
            _callHandler = Document.CallHandler;

            _callHandler.CallingContactsDocument.ContactsScrolled += DocumentContactsScrolled;
            _callHandler.CallingContactsDocument.Contacts.ContactsChanged += ContactsContactsChanged;
        }

        private void DocumentContactsScrolled()
        {
            Document.UpdateButtonsHelper(ButtonTypeID, false);
        }

        private void ContactsContactsChanged()
        {
            Document.UpdateButtonsHelper(ButtonTypeID, false);
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            DisplayButton but = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (but != null)
            {
                Int32 numberOfContacts = _callHandler.CallingContactsDocument.Contacts.Count;
                Int32 offset = _callHandler.CallingContactsDocument.ContactListOffset;
                // List indices start at 0, so the highest index plus one is the number of visible
                // slots. For example, indices 0–4 give a length of 5.
                Int32 length = Plugin.DisplayDocument.Display.ActivePage.GetHighestListIndexByType(
                    CallingContactListItemButtonType.
                        ButtonTypeID) + 1;

                // i is the first shown position, counting from 1, and j is the last. With offset
                // 10, length 5 and 12 contacts: i = min(11, 12) = 11 and j = max(11, min(15, 12))
                // = 12, giving "11–12 of 12". The Max keeps j from dropping below i.
                int i = Math.Min(offset + 1, numberOfContacts);
                int j = Math.Max(i, Math.Min(offset + length, numberOfContacts));

                // A single-value format covers both one visible contact and an empty list. With 1
                // contact, i = j = 1. With 0 contacts, i = min(1, 0) = 0 and j = 0.
                if (i == j)
                {
                    but.TextObject.Text = string.Format(Resources.SCROLLSTATUS_ZERO, i, numberOfContacts);
                }
                else
                {
                    but.TextObject.Text = string.Format(Resources.SCROLLSTATUS, i, j, numberOfContacts);
                } 
            }
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayButton but = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (but != null)
            {
                but.FixedSetupViewText = Resources.EmailFolderScrollStatusButtonSetupViewText;
                but.LockNormalText = true;
            }
        }
    }
}
