/*
 * Shows one entry of the text-messaging contact list on a display button, with one button for each
 * list position. The constructor hooks the contacts document's scroll and contact-change events,
 * and each one asks the document to refresh every button of this type, which leads back into
 * UpdateButton. UpdateButton uses the button's list index and its showPicture property to fill the
 * button or hide it. StartEdit and StopEdit carry that one property to and from a
 * ContactListUserControl, and StopEdit returns an empty list unless StartEdit has run before it.
 */
using LanriNia.Communicator.GSMPlugin.UserControls;
using LanriNia.Communicator.PluginBase;
using ButtonPropertiesUserControl=LanriNia.Communicator.PluginBase.ButtonPropertiesUserControl;

namespace LanriNia.Communicator.GSMPlugin.ButtonTypes
{
    internal class TextMessagingContactListItemButtonType : PluginButtonTypeClass<GSMDocument>
    {
        public const string ButtonTypeID = "{A25885F7-89E7-4ab9-9334-3596F41E47B5}";

        /// <summary>
        /// Editing control that StartEdit creates and StopEdit drops, so it is non-null only while
        /// an edit is open.
        /// </summary>
        private ContactListUserControl _userControl;
        private readonly TextMessageHandler _textMessageHandler;

        public TextMessagingContactListItemButtonType ( GSMDocument document )
            : base ( ButtonTypeID, Properties.Resources.TextMessagingContactListItemButtonTypeName, Properties.Resources.TextMessagingContactListItemButtonTypeDescription, Properties.Resources.MainGroupName, Properties.Resources.ContactButtonTypeSubGroupName )
        {
            // Marked as a list type, and both UpdateButton and the setup view read the button's
            // ListIndex.
            IsList = true;
            Document = document;
            _textMessageHandler = Document.TextMessageHandler;
            // Both handlers below refresh all buttons of this type, so the names shown follow
            // scrolling and changes to the contact list.
            _textMessageHandler.TextMessagingContactsDocument.ContactsScrolled += DocumentContactsScrolled;
            _textMessageHandler.TextMessagingContactsDocument.Contacts.ContactsChanged += ContactsContactsChanged;

            DefaultCommands = new System.Collections.Generic.List<string> {"{C0FBAE13-8A2D-430c-82A3-E84796912E11}"};
        }

        private void DocumentContactsScrolled ()
        {
            Document.UpdateButtonsHelper ( ButtonTypeID, false );
        }

        private void ContactsContactsChanged ()
        {
            Document.UpdateButtonsHelper ( ButtonTypeID, false );
        }

        private const string ShowContactPictureProperty = "showPicture";

        public override void UpdateButton ( int buttonID, System.Collections.Generic.List < IProperty > properties )
        {
            var button = Plugin.DisplayDocument.Display.GetButtonFromID ( buttonID );

            if ( button != null )
            {
                int listIndex = button.ButtonType.ListIndex;

                var showContactPictureString = GetPropertyValue ( properties, ShowContactPictureProperty );

                // Only the exact string "0" turns the picture off. An empty, null or any other
                // value keeps the default of showing it.
                bool showContactPicture = true;
                if ( ( string.Compare ( showContactPictureString, "0", false ) == 0 ) )
                {
                    showContactPicture = false;
                }

                // The entry for this button's list index. A null result goes to the else branch,
                // which blanks and hides the button so no stale name stays on it.
                var contact = _textMessageHandler.TextMessagingContactsDocument.GetContactListEntry ( listIndex );

                if ( contact != null )
                {
                    if ( showContactPicture )
                    {
                        button.PictureFileName = contact.PictureFilePath;
                        button.TextObject.Text = contact.Name;
                        button.Visible = true;
                    }
                    else
                    {
                        // Without pictures the picture file name is cleared, as in the
                        // empty-row branch below.
                        button.PictureFileName = string.Empty;
                        button.TextObject.Text = contact.Name;
                        button.Visible = true;
                    }
                }
                else
                {
                    button.PictureFileName = string.Empty;
                    button.TextObject.Text = string.Empty;
                    button.Visible = false;
                }
            }
        }

        public override void UpdateButtonSetupView ( int buttonID, System.Collections.Generic.List < IProperty > properties )
        {
            var button = Plugin.DisplayDocument.Display.GetButtonFromID ( buttonID );

            if ( button != null )
            {
                button.LockNormalText = true;
                // Positions in the setup text are numbered from 1, so ListIndex 0 shows as the
                // resource text followed by " 1".
                button.FixedSetupViewText = Properties.Resources.TextMessagingContactListItemButtonTypeSetupViewText + " " + ( button.ButtonType.ListIndex + 1 );
            }
        }

        public override ButtonPropertiesUserControl StartEdit ( System.Collections.Generic.List < IProperty > properties )
        {
            if ( _userControl == null )
            {
                _userControl = new ContactListUserControl ();
            }

            var value = GetPropertyValue ( properties, ShowContactPictureProperty );

            // An empty value counts as 1, which matches UpdateButton's default of showing
            // pictures. Every other value besides "1" maps to 0.
            if ( ( string.Compare ( value, "1", false ) == 0 ) || ( value.Equals ( "" ) ) )
            {
                _userControl.ShowContactPicture = 1;
            }
            else
            {
                _userControl.ShowContactPicture = 0;
            }

            return _userControl;
        }

        public override System.Collections.Generic.List < IProperty > StopEdit ()
        {
            var properties = new System.Collections.Generic.List < IProperty >();

            if ( _userControl != null )
            {
                var value = _userControl.ShowContactPicture;

                // The control's numeric setting is stored as the text "0" or "1", the two values
                // UpdateButton and StartEdit compare against.
                properties.Add ( new PropertyClass ( ShowContactPictureProperty, value.ToString () ) );
            }

            // Clearing the control makes the next StartEdit build a new one, and a second StopEdit
            // with no StartEdit between returns an empty list.
            _userControl = null;

            return properties;
        }
    }
}
