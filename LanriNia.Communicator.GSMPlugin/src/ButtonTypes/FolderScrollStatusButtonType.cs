/*
 * Keeps a status button showing which range of the selected folder is on screen, such as items 11
 * to 20 out of 45. It listens to the folder scrolled, selected and content-changed events and
 * refreshes all buttons of its type on each. UpdateButton derives the range from the handler's
 * folder count and offset and from the page size that ScrollFolderCommand reports for the active
 * display page.
 */
using System.Collections.Generic;
using LanriNia.Communicator.GSMPlugin.Actions;
using LanriNia.Communicator.GSMPlugin.Properties;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.GSMPlugin.ButtonTypes
{
    internal class FolderScrollStatusButtonType
        : PluginButtonTypeClass<GSMDocument>
    {
        public const string ButtonTypeID = "{DB42E70F-BA2E-4a34-AEC4-2A66FB21E008}";
        private readonly TextMessageHandler _textMessageHandler;

        public FolderScrollStatusButtonType(GSMDocument document)
            : base(ButtonTypeID, Resources.EmailFolderScrollStatusButtonTypeName, Resources.EmailFolderScrollStatusButtonTypeDescription,
                   Resources.MainGroupName, Resources.EmailFolderButtonTypeSubGroupName)
        {
            Document = document;
            _textMessageHandler = Document.TextMessageHandler;
            _textMessageHandler.FolderScrolled += DocumentFolderScrolled;
            _textMessageHandler.FolderSelected += DocumentFolderSelected;
            _textMessageHandler.FolderContentChanged += DocumentFolderContentChanged;
        }

        private void DocumentFolderContentChanged()
        {
            Document.UpdateButtonsHelper(ButtonTypeID, true);
        }

        private void DocumentFolderScrolled()
        {
            Document.UpdateButtonsHelper(ButtonTypeID, true);
        }

        private void DocumentFolderSelected()
        {
            Document.UpdateButtonsHelper(ButtonTypeID, true);
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                int totalFolderSize = _textMessageHandler.SelectedFolderCount;
                int offset = _textMessageHandler.SelectedFolderOffset;
                // The page size depends on the active page, so the same offset can give different
                // ranges on different layouts.
                int displayItemsPerPage = ScrollFolderCommand.EmailFolderSize(Plugin.DisplayDocument.Display.ActivePage);
                // The range is 1-based and clamped to the folder size. With total 25, offset 20
                // and 10 per page, first is min(21,25)=21 and last is max(21,min(30,25))=25. An
                // empty folder gives first min(1,0)=0 and last max(0,min(10,0))=0.
                int firstDisplayItem = System.Math.Min(offset + 1, totalFolderSize);
                int lastDisplayItem = System.Math.Max(firstDisplayItem, System.Math.Min(offset + displayItemsPerPage, totalFolderSize));

                // A one-item range, including the 0 and 0 of an empty folder, uses the
                // two-argument format with the first item and the total.
                if (firstDisplayItem == lastDisplayItem)
                {
                    button.TextObject.Text = string.Format(Resources.SCROLLSTATUS_ZERO, firstDisplayItem, totalFolderSize);
                }
                else
                {
                    button.TextObject.Text = string.Format(Resources.SCROLLSTATUS, firstDisplayItem, lastDisplayItem, totalFolderSize);
                }
            }
        }

        /// <summary>
        /// The setup view shows a fixed resource label with the normal text locked, since the live
        /// range only exists at run time.
        /// </summary>
        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                button.FixedSetupViewText = Resources.ScrollStatusButtonTypeSetupViewText;
                button.LockNormalText = true;
            }
        }
    }
}
