/*
 * Handles a press on a ready-made preview button by opening the page set at the computed index. It
 * supplies the hooks that ReadyMadePreviewCommand.Execute needs: which button types count, how
 * many preview slots a page holds, and what to do with the chosen item. Paper-based page sets are
 * not opened directly. Instead, their path is parked on the document and a warning popup is shown,
 * leaving OpenSelectedPaperBasedPageSetCommand to navigate later.
 */
using System.IO;
using System.Windows.Forms;
using VSCommunicatorLib;
using LanriNia.Communicator.SystemViewSelect.Properties;

namespace LanriNia.Communicator.SystemViewSelect
{
    internal class GoToDisplayNameCommand : ReadyMadePreviewCommand
    {
        public static string CommandID { get { return "{05C52A4B-6B66-4e48-9B85-9F4083C35038}"; } }

        public GoToDisplayNameCommand()
            : base(CommandID,
                SVSResources.GoToDisplayNameCommandName,
                 SVSResources.GoToDisplayNameCommandDescription,
                 SVSResources.SubSystem,
                    SVSResources.SystemViewSelect)
        {
        }

        protected override bool ExecuteReadyMadeCommand(ReadyMadeCollection collection, ISelectedDisplaysCollection selectedDisplays, int readyMadeIndex, DisplayButton readyMadeButton)
        {
            // Cleared on every press so that a path from an earlier paper-based choice cannot be
            // reopened after a different button is pressed.
            this.Document.OpenedPaperBasedPageSetPath = string.Empty;

            // Out-of-range indexes, such as a slot with no page set behind it, do nothing.
            if (collection != null && readyMadeIndex >= 0 && readyMadeIndex < collection.Count)
            {
                ReadyMadeItem item = collection[readyMadeIndex];

                if (!string.IsNullOrEmpty(item.Path))
                {
                    if (item.IsPaperBased)
                    {
                        this.Document.OpenedPaperBasedPageSetPath = item.Path;
                        this.Document.DisplayDocument.Application.Tools.NavigationHandler.OpenGlobalPopup("PaperWarningPopup.cdd", true);
                    }
                    else
                    {
                        this.Document.DisplayDocument.Application.Tools.NavigationHandler.GoToDisplay(item.Path);
                    }
                }
            }

            // Always false, so the base Execute never saves the content context after this
            // command.
            return false;
        }

        protected override int GetReadyMadePreviewButtonTypeCount(Page activePage)
        {
            int nameButtonCount = activePage.GetHighestListIndexByType(ReadyMadeNameButtonType.ButtonTypeID);
            int previewButtonCount = activePage.GetHighestListIndexByType(ReadyMadeImagePreviewButtonType.ButtonTypeID);

            int buttonCount = System.Math.Max(nameButtonCount, previewButtonCount);
            // Highest indexes are zero-based, so adding one gives the slot count: a highest name
            // index of 4 and a preview index of 5 give 6.
            return buttonCount + 1;
        }

        protected override bool IsSupportedButtonTypeID(string id)
        {
            // The background frame type is accepted as a pressable button even though it does not
            // count toward the slot count.
            if (id == ReadyMadeImagePreviewButtonType.ButtonTypeID)
            {
                return true;
            }
            else if (id == ReadyMadeNameButtonType.ButtonTypeID)
            {
                return true;
            }
            else if (id == ReadyMadeBackgroundFrameButtonType.ButtonTypeID)
            {
                return true;
            }
            return false;
        }
    }
}
