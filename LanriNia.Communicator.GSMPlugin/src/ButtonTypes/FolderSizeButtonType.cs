/*
 * Shows the message count of one chosen folder (inbox total or unread, outbox, deleted, sent or
 * drafts) on a button. The folder is picked through a stored property and an editing control.
 * UpdateButton and UpdateButtonSetupView both parse that property into FolderSizeProperty and
 * switch on it, falling back to the inbox total when parsing fails. StartEdit and StopEdit carry
 * the value into and out of a FolderSizeButtonTypeControl. Counts come from the document and
 * refresh whenever the text message handler reports a content change.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.GSMPlugin.UserControls;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Utilities;
using VSCommunicatorLib;
using Resources = LanriNia.Communicator.GSMPlugin.Properties.Resources;

namespace LanriNia.Communicator.GSMPlugin.ButtonTypes
{
    internal class FolderSizeButtonType
        : PluginButtonTypeClass<GSMDocument>
    {
        /// <summary>
        /// Stored as its integer value under FolderSizePropertyName and read back by casting, so
        /// these numbers are what saved buttons refer to.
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

        public const string ButtonTypeID = "{0689FED3-A70A-4fef-9461-A7B767C920BE}";
        public const string FolderSizePropertyName = "FolderSizeProperty";

        /// <summary>
        /// Created on the first StartEdit and set back to null by StopEdit, so each edit session
        /// after a StopEdit starts with a new control.
        /// </summary>
        private FolderSizeButtonTypeControl _userControl;

        internal FolderSizeButtonType(GSMDocument document)
            : base(ButtonTypeID, Resources.FolderSizeButtonTypeName, Resources.FolderSizeButtonTypeDescription,
                   Resources.MainGroupName, Resources.GeneralButtonTypeSubGroup)
        {
            IsList = true;
            Document = document;
            Document.TextMessageHandler.FolderContentChanged += DocumentFolderContentChanged;
        }

        private void DocumentFolderContentChanged()
        {
            // Refreshes all buttons of this type. The flag is false here, whereas the folder row
            // and scroll status types pass true.
            Document.UpdateButtonsHelper(ButtonTypeID, false);
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                FolderSizeProperty folder;
                try
                {
                    // A conversion error, e.g. non-numeric text, falls back to the inbox total. A
                    // number that converts but lies outside 1 to 6 matches no case below and
                    // leaves the text as it was.
                    folder = (FolderSizeProperty)Convert.ToInt32(GetPropertyValue(properties, FolderSizePropertyName));
                }
                catch
                {
                    folder = FolderSizeProperty.InboxCount;
                }
                switch (folder)
                {
                    case FolderSizeProperty.InboxCount:
                        // Concatenating with string.Empty turns the count into its decimal text,
                        // e.g. 12 becomes "12".
                        button.TextObject.Text = string.Empty + Document.InboxTotalCount;
                        break;
                    case FolderSizeProperty.InboxUnreadCount:
                        button.TextObject.Text = string.Empty + Document.InboxUnreadCount;
                        break;
                    case FolderSizeProperty.OutboxCount:
                        button.TextObject.Text = string.Empty + Document.OutboxCount;
                        break;
                    case FolderSizeProperty.DeletedItemsCount:
                        button.TextObject.Text = string.Empty + Document.DeletedCount;
                        break;
                    case FolderSizeProperty.SentItemsCount:
                        button.TextObject.Text = string.Empty + Document.SentCount;
                        break;
                    case FolderSizeProperty.DraftsCount:
                        button.TextObject.Text = string.Empty + Document.DraftsCount;
                        break;
                }
            }
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                // Uses the same parsing and fallback as UpdateButton, then fills one shared format
                // resource with the label for the chosen folder.
                button.LockNormalText = true;
                FolderSizeProperty folder;
                try
                {
                    folder = (FolderSizeProperty)Convert.ToInt32(GetPropertyValue(properties, FolderSizePropertyName));
                }
                catch
                {
                    folder = FolderSizeProperty.InboxCount;
                }
                switch (folder)
                {
                    case FolderSizeProperty.InboxCount:
                        button.FixedSetupViewText = string.Format(Resources.FolderSizeButtonTypeFixedSetupViewText, Resources.FolderSizeButtonTypeFixedSetupViewTextInbox);
                        break;
                    case FolderSizeProperty.InboxUnreadCount:
                        button.FixedSetupViewText = string.Format(Resources.FolderSizeButtonTypeFixedSetupViewText, Resources.FolderSizeButtonTypeFixedSetupViewTextInboxUnread);
                        break;
                    case FolderSizeProperty.OutboxCount:
                        button.FixedSetupViewText = string.Format(Resources.FolderSizeButtonTypeFixedSetupViewText, Resources.FolderSizeButtonTypeFixedSetupViewTextOutbox);
                        break;
                    case FolderSizeProperty.DeletedItemsCount:
                        button.FixedSetupViewText = string.Format(Resources.FolderSizeButtonTypeFixedSetupViewText, Resources.FolderSizeButtonTypeFixedSetupViewTextDeletedItems);
                        break;
                    case FolderSizeProperty.SentItemsCount:
                        button.FixedSetupViewText = string.Format(Resources.FolderSizeButtonTypeFixedSetupViewText, Resources.FolderSizeButtonTypeFixedSetupViewTextSentItems);
                        break;
                    case FolderSizeProperty.DraftsCount:
                        button.FixedSetupViewText = string.Format(Resources.FolderSizeButtonTypeFixedSetupViewText, Resources.FolderSizeButtonTypeFixedSetupViewTextDrafts);
                        break;
                }
            }
        }

        public override ButtonPropertiesUserControl StartEdit(List<IProperty> properties)
        {
            // An existing control is reused if StopEdit has not cleared it yet.
            if (_userControl == null)
            {
                _userControl = new FolderSizeButtonTypeControl();
            }
            FolderSizeProperty folder;
            try
            {
                folder = (FolderSizeProperty)Convert.ToInt32(GetPropertyValue(properties, FolderSizePropertyName));
            }
            catch (Exception exception)
            {
                ExceptionHandler.ShowException(exception);
                folder = FolderSizeProperty.InboxCount;
                properties.Add(new PropertyClass(FolderSizePropertyName, string.Empty + (int)folder));
            }
            _userControl.Folder = folder;
            return _userControl;
        }

        /// <summary>
        /// Returns a new list holding only the folder property, built from the control's current
        /// choice, then drops the control so the next StartEdit creates a fresh one.
        /// </summary>
        public override List<IProperty> StopEdit()
        {
            FolderSizeProperty folder = _userControl.Folder;
            List<IProperty> properties = new List<IProperty>();
            if (_userControl != null)
            {
                properties.Add(new PropertyClass(FolderSizePropertyName, string.Empty + (int)folder));
            }
            _userControl = null;
            return properties;
        }
    }
}
