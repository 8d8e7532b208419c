/*
 * Shows a scroll-status line for the text-messaging contact list, giving the first and last
 * visible positions and the total count. It listens to the same scroll and contact-change events
 * as the list-item buttons, and each event refreshes every button of this type. The visible range
 * comes from the contacts document's offset and from how many list-item buttons the active page
 * holds.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using ButtonPropertiesUserControl=LanriNia.Communicator.PluginBase.ButtonPropertiesUserControl;

namespace LanriNia.Communicator.GSMPlugin.ButtonTypes
{
    class TextMessagingContactListScrollStatusButtonType : PluginButtonTypeClass<GSMDocument>
    {
        public const string ButtonTypeID = "{F9C7A313-40B6-4c55-B38C-C092712D4FA4}";

        private readonly TextMessageHandler _textMessageHandler;

        public TextMessagingContactListScrollStatusButtonType ( GSMDocument document )
            : base ( ButtonTypeID, Properties.Resources.TextMessagingContactListScrollStatusButtonTypeName, Properties.Resources.TextMessagingContactListScrollStatusButtonTypeDescription, Properties.Resources.MainGroupName, Properties.Resources.ContactButtonTypeSubGroupName )
        {
            Document = document;
            _textMessageHandler = Document.TextMessageHandler;
            _textMessageHandler.TextMessagingContactsDocument.ContactsScrolled += DocumentContactsScrolled;
            _textMessageHandler.TextMessagingContactsDocument.Contacts.ContactsChanged += ContactsContactsChanged;
        }

        private void DocumentContactsScrolled ()
        {
            Document.UpdateButtonsHelper ( ButtonTypeID, false );
        }

        private void ContactsContactsChanged ()
        {
            Document.UpdateButtonsHelper ( ButtonTypeID, false );
        }

        public override void UpdateButton ( int buttonID, System.Collections.Generic.List < IProperty > properties )
        {
            var button = Plugin.DisplayDocument.Display.GetButtonFromID ( buttonID );

            if ( button != null )
            {
                var totalCount = _textMessageHandler.TextMessagingContactsDocument.Contacts.Count;
                var offset = _textMessageHandler.TextMessagingContactsDocument.ContactListOffset;

                // Item buttons take list indexes from 0, so the highest index plus one is the
                // number of visible rows. For example, indexes 0 to 4 give 5.
                int buttonCount = Plugin.DisplayDocument.Display.ActivePage.GetHighestListIndexByType ( TextMessagingContactListItemButtonType.ButtonTypeID ) + 1;

                // Worked case: offset 10, 5 rows and 12 contacts give first = min(11, 12) = 11 and
                // last = max(11, min(15, 12)) = 12, shown as the range 11 to 12 of 12.
                int first = Math.Min ( offset + 1, totalCount );
                // Max keeps last from falling below first. With no contacts, both first and last
                // are 0.
                int last = Math.Max ( first, Math.Min ( offset + buttonCount, totalCount ) );

                // This single-number format is used for an empty list and for when only one
                // position is in view. It fills in only first and the total.
                if ( first == last )
                {
                    button.TextObject.Text = string.Format ( Properties.Resources.SCROLLSTATUS_ZERO, first, totalCount );
                }
                else
                {
                    button.TextObject.Text = string.Format ( Properties.Resources.SCROLLSTATUS, first, last, totalCount );
                }
            }
        }

        public override void UpdateButtonSetupView ( int buttonID, System.Collections.Generic.List < IProperty > properties )
        {
            var button = Plugin.DisplayDocument.Display.GetButtonFromID ( buttonID );

            if ( button != null )
            {
                button.FixedSetupViewText = Properties.Resources.EmailFolderScrollStatusButtonSetupViewText;
                button.LockNormalText = true;
            }
        }
    }
}
