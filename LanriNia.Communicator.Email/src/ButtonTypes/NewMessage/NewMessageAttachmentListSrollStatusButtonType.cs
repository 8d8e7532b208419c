/*
 * Shows where the new message's attachment list is scrolled, as a "first to last of total"
 * caption. The constructor hooks four document events to RefreshButton, which asks EmailExtensions
 * to redraw every button of this type. UpdateButton then derives the visible range from the
 * document's scroll offset and the number of list rows on the active page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanriNia.Communicator.Email.Engine;
using LanriNia.Communicator.Email.Utilities;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using PluginUtilities = LanriNia.Communicator.PluginUtilities;

namespace LanriNia.Communicator.Email.ButtonTypes.NewMessage
{
    class NewMessageAttachmentListSrollStatusButtonType : PluginButtonTypeClass<EmailDocument>
    {
        public const string ButtonTypeID = "{BD809263-5416-4f64-BDE8-3749D5A436B2}";

        public NewMessageAttachmentListSrollStatusButtonType(EmailDocument document)
            : base(
                ButtonTypeID,
                Properties.Resources.NewMessageAttachmentListScrollStatusButtonTypeName,
                Properties.Resources.NewMessageAttachmentListScrollStatusButtonTypeDescription,
                Properties.Resources.ButtonTypeGroupName,
                Properties.Resources.NewMessageButtonTypeSubGroup)
        {
            this.Document = document;

            // Any of these events, including creation of a new message, re-runs UpdateButton for
            // all buttons of this type.
            this.Document.NewMessageAttachmentsScrolled += new EventHandler(RefreshButton); ;
            this.Document.MessageCreated += new EventHandler(RefreshButton);
            this.Document.NewMessageAttachmentAdded += new EventHandler(RefreshButton);
            this.Document.NewMessageAttachmentsRemoved += new EventHandler(RefreshButton);
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            var button = this.Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                // With no new message the total is 0, which drives both bounds below to 0.
                var totalAttachmentCount = this.Document.CurrentNewMessage != null ? this.Document.CurrentNewMessage.AttachmentsCount : 0;
                var offset = this.Document.NewMessageAttachmentsScrollOffset;
                // List indices are zero-based, so the highest index plus one is the number of rows
                // the page shows.
                var maxViewableLines = this.Plugin.DisplayDocument.Display.ActivePage.GetHighestListIndexByType("{D27F3CBA-C03D-4f95-B264-B631D57D284D}") + 1;

                // Example: offset 3, 4 rows and 10 attachments give first = min(4, 10) = 4 and
                // last = max(4, min(7, 10)) = 7. Math.Max keeps last from falling below first.
                var firstLine = Math.Min(offset + 1, totalAttachmentCount);
                var lastLine = Math.Max(firstLine, Math.Min(offset + maxViewableLines, totalAttachmentCount));

                // Equal bounds occur when at most one attachment is in view. For example, a total
                // of 0 gives 0 and 0, so the single-value format is used.
                if (firstLine == lastLine) // no scroll status
                {
                    button.TextObject.Text = string.Format(Properties.Resources.SCROLLSTATUS_ZERO, firstLine, totalAttachmentCount);
                }
                else // scroll status
                {
                    button.TextObject.Text = string.Format(Email.Properties.Resources.SCROLLSTATUS, firstLine, lastLine, totalAttachmentCount);
                }
            }
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            var button = this.Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                // Setup shows a fixed caption instead of live scroll data.
                button.FixedSetupViewText = Properties.Resources.NewMessageAttachmentListScrollStatusButtonTypeSetupViewText;
                button.LockNormalText = true;
            }
        }

        # region Event Handlers

        private void RefreshButton(object sender, EventArgs e)
        {
            EmailExtensions.RefreshButton(this.Plugin, ButtonTypeID);
        }

        #endregion
    }
}
