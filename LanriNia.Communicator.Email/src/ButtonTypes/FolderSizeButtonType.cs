/*
 * Shows a single message count from the email folders, and lets the user choose which count in a
 * setup editor. The choice is stored as one button property, the integer value of
 * FolderSizeProperty saved as a string. UpdateButton writes the chosen count as text, and
 * UpdateButtonSetupView writes a fixed label naming that folder. Whenever the document raises
 * FolderContentChanged, every button of this type is refreshed. StartEdit and StopEdit bracket one
 * editing session through a shared user control.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.Email.Engine;
using LanriNia.Communicator.Email.Forms;
using LanriNia.Communicator.Email.Properties;
using LanriNia.Communicator.Email.Utilities;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Email.ButtonTypes
{
    class FolderSizeButtonType : PluginButtonTypeClass<EmailDocument>
    {
        /// <summary>
        /// The numeric values are what is saved in the property, so renumbering them would change
        /// the folder that existing buttons show.
        /// </summary>
        public enum FolderSizeProperty
        {
            InboxCount = 1,
            InboxUnreadCount = 2,
            OutboxCount = 3,
            DeletedItemsCount = 4,
            SentItemsCount = 5,
            DraftsCount = 6
        }

        public const string ButtonTypeID = "{E8C42929-E96B-4fbe-90F8-2B0EFAB9D780}";

        public const string FolderSizePropertyName = "FolderSizeProperty";


        /// <summary>
        /// Editor control for the current editing session. StartEdit creates it when it is missing,
        /// and StopEdit reads it and then drops it.
        /// </summary>
        private FolderSizeButtonTypeControl _userControl;

        internal FolderSizeButtonType(EmailDocument document)
            : base(ButtonTypeID, Resources.FolderSizeButtonTypeName,
                  Resources.FolderSizeButtonTypeDescription, Resources.ButtonTypeGroupName,
                  Resources.GeneralButtonTypeSubGroup)
        {
            IsList = true;
            Document = document;
            // Any folder content change refreshes all buttons with this type ID, since any of them
            // may show the changed count.
            Document.FolderContentChanged += DocumentFolderContentChanged;

        }

        void DocumentFolderContentChanged(object sender, EventArgs eventArgs)
        {
            Plugin.RefreshButton(ButtonTypeID);
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                FolderSizeProperty property;
                // A missing or non-numeric property throws inside the try and falls back to
                // InboxCount. For example, "3" casts to OutboxCount. A number outside 1 to 6
                // passes the cast but matches no case below, so the text is left unchanged.
                try
                {
                    property = (FolderSizeProperty)Convert.ToInt32(GetPropertyValue(properties, FolderSizePropertyName));
                }
                catch
                {
                    property = FolderSizeProperty.InboxCount;
                }

                switch (property)
                {

                    case FolderSizeProperty.InboxCount:
                        // Each case reads one count from Document.Folders and writes it as plain
                        // decimal text.
                        button.TextObject.Text = Document.Folders.InboxTotalCount.ToString();
                        break;
                    case FolderSizeProperty.InboxUnreadCount:
                        button.TextObject.Text = Document.Folders.InboxUnreadCount.ToString();
                        break;
                    case FolderSizeProperty.OutboxCount:
                        button.TextObject.Text = Document.Folders.OutboxCount.ToString();
                        break;
                    case FolderSizeProperty.DeletedItemsCount:
                        button.TextObject.Text = Document.Folders.DeletedCount.ToString();
                        break;
                    case FolderSizeProperty.SentItemsCount:
                        button.TextObject.Text = Document.Folders.SentCount.ToString();
                        break;
                    case FolderSizeProperty.DraftsCount:
                        button.TextObject.Text = Document.Folders.DraftsCount.ToString();
                        break;

                }
            }
        }

        /// <summary>
        /// Fills the setup view with a fixed label for the chosen folder instead of a live count,
        /// using the same property parsing and fallback as UpdateButton.
        /// </summary>
        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                // Locking the normal text makes the setup view keep the fixed label rather than
                // the button's normal text.
                button.LockNormalText = true;

                FolderSizeProperty property;
                try
                {
                    property = (FolderSizeProperty)Convert.ToInt32(GetPropertyValue(properties, FolderSizePropertyName));
                }
                catch
                {
                    property = FolderSizeProperty.InboxCount;
                }

                switch (property)
                {

                    case FolderSizeProperty.InboxCount:
                        // The shared format resource receives the folder-specific label as its
                        // single argument, so the wording around the folder name comes from one
                        // string.
                        button.FixedSetupViewText = string.Format(Resources.FolderSizeButtonTypeFixedSetupViewText,
                                                                  Resources.FolderSizeButtonTypeFixedSetupViewTextInbox);
                        break;
                    case FolderSizeProperty.InboxUnreadCount:
                        button.FixedSetupViewText = string.Format(Resources.FolderSizeButtonTypeFixedSetupViewText,
                                                                  Resources.FolderSizeButtonTypeFixedSetupViewTextInboxUnread);
                        break;
                    case FolderSizeProperty.OutboxCount:
                        button.FixedSetupViewText = string.Format(Resources.FolderSizeButtonTypeFixedSetupViewText,
                                                                  Resources.FolderSizeButtonTypeFixedSetupViewTextOutbox);
                        break;
                    case FolderSizeProperty.DeletedItemsCount:
                        button.FixedSetupViewText = string.Format(Resources.FolderSizeButtonTypeFixedSetupViewText,
                                                                  Resources.
                                                                      FolderSizeButtonTypeFixedSetupViewTextDeletedItems);
                        break;
                    case FolderSizeProperty.SentItemsCount:
                        button.FixedSetupViewText = string.Format(Resources.FolderSizeButtonTypeFixedSetupViewText,
                                                                  Resources.
                                                                      FolderSizeButtonTypeFixedSetupViewTextSentItems);
                        break;
                    case FolderSizeProperty.DraftsCount:
                        button.FixedSetupViewText = string.Format(Resources.FolderSizeButtonTypeFixedSetupViewText,
                                                                  Resources.
                                                                      FolderSizeButtonTypeFixedSetupViewTextDrafts);
                        break;
                }
            }

        }


        /// <summary>
        /// The control is reused if it already exists and is preset to the stored folder. When the
        /// property is missing or not numeric, InboxCount is chosen and also added to the caller's
        /// list, so that list then carries an explicit value.
        /// </summary>
        public override ButtonPropertiesUserControl StartEdit(List<IProperty> properties)
        {

            if (_userControl == null)
            {
                _userControl = new FolderSizeButtonTypeControl();
            }
            FolderSizeProperty folder;
            try
            {
                folder = (FolderSizeProperty)Convert.ToInt32(GetPropertyValue(properties, FolderSizePropertyName));
            }
            catch
            {
                folder = FolderSizeProperty.InboxCount;
                properties.Add(new PropertyClass(FolderSizePropertyName, ((int)folder).ToString()));
            }
            _userControl.Folder = folder;

            return _userControl;
        }


        /// <summary>
        /// Returns the control's folder as the single property, or an empty list if no control
        /// exists. Setting the field to null afterwards makes the next StartEdit build a fresh
        /// control.
        /// </summary>
        public override List<IProperty> StopEdit()
        {
            var properties = new List<IProperty>();

            if (_userControl != null)
            {
                FolderSizeProperty folder = _userControl.Folder;
                properties.Add(new PropertyClass(FolderSizePropertyName, ((int)folder).ToString()));
            }
            _userControl = null;
            return properties;

        }

    }
}
