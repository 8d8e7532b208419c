/*
 * Shows where the selected message's attachment list is scrolled, as a "first to last of total"
 * caption. Folder scrolling or selection, and scrolling or selection in the attachment list, each
 * refresh every button of this type. UpdateButton derives the range from the document's offset and
 * the number of SelectedMessageAttachmentListButtonType rows on the active page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanriNia.Communicator.Email.Engine;
using LanriNia.Communicator.Email.Utilities;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.Email.ButtonTypes.SelectedMessage
{
    class SelectedMessageAttachmentListScrollStatusButtonType : PluginButtonTypeClass<EmailDocument>
    {
        public const string ButtonTypeID = "{3DA73FD5-1CE9-4d48-9978-4C0FE465104F}";

        public SelectedMessageAttachmentListScrollStatusButtonType(EmailDocument document)
            : base(
                ButtonTypeID,
                Properties.Resources.SelectedMessageAttachmentListSrollStatusButtonTypeName,
                Properties.Resources.SelectedMessageAttachmentListSrollStatusButtonTypeDescription,
                Properties.Resources.ButtonTypeGroupName,
                Properties.Resources.SelectedMessageButtonTypeSubGroup)
        {
            this.Document = document;

            // Any of these four events re-runs UpdateButton for all buttons of this type.
            this.Document.FolderScrolled += new EventHandler(RefreshButton);
            this.Document.FolderSelected += new EventHandler(RefreshButton);
            this.Document.SelectedMessageAttachmentsScrolled += new EventHandler(RefreshButton);
            this.Document.SelectedMessageAttachmentsItemSelected += new EventHandler(RefreshButton);
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            var button = this.Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                // The total counts picture MIME parts along with attachments, and is 0 when no
                // message is selected.
                var totalAttachmentCount = this.Document.CurrentSelectedMessage != null ? this.Document.CurrentSelectedMessage.AttachmentsAndMimePartPicturesCount : 0;
                var offset = this.Document.SelectedMessageAttachmentsScrollOffset;
                // The highest zero-based row index plus one gives the number of rows the page
                // shows.
                var maxViewableLines = this.Plugin.DisplayDocument.Display.ActivePage.GetHighestListIndexByType(SelectedMessageAttachmentListButtonType.ButtonTypeID) + 1;

                // Example: offset 0, 5 rows and 3 items give first = min(1, 3) = 1 and last =
                // max(1, min(5, 3)) = 3. With 0 items, both become 0.
                var firstLine = Math.Min(offset + 1, totalAttachmentCount);
                var lastLine = Math.Max(firstLine, Math.Min(offset + maxViewableLines, totalAttachmentCount));

                // Equal bounds mean at most one item is in view. For example, a total of 1 gives 1
                // and 1, and the single-value format is used.
                if (firstLine == lastLine) // no scroll status
                {
                    button.TextObject.Text = string.Format(Properties.Resources.SCROLLSTATUS_ZERO, firstLine, totalAttachmentCount);
                }
                else // scroll status
                {
                    button.TextObject.Text = string.Format(Properties.Resources.SCROLLSTATUS, firstLine, lastLine, totalAttachmentCount);
                }
            }
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            var button = this.Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                // Setup shows a fixed caption instead of live scroll data.
                button.FixedSetupViewText = Properties.Resources.SelectedMessageAttachmentListSrollStatusButtonTypeSetupViewText;
                button.LockNormalText = true;
            }
        }


        # region Event Handlers

        private void RefreshButton(object sender, EventArgs eventArgs)
        {
            EmailExtensions.RefreshButton(this.Plugin, ButtonTypeID);
        }

        #endregion
    }
}
