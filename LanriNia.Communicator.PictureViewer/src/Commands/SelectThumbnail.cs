/*
 * Turns a press on one of the connected thumbnail button types into a selection in the picture
 * browser's page handler. It converts the button's list position into the item index that
 * SelectItemByIndex expects.
 */
using System;
using System.Collections.Generic;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PictureViewer.Properties;

namespace LanriNia.Communicator.PictureViewer.Commands
{
    public class SelectThumbnail : PluginCommandClass<PictureViewerDocument>
    {
        public const string CommandID = "{BD300CE4-ABC8-4abc-9ADF-962EB8638979}";

        public SelectThumbnail()
            : base(CommandID, Resources.CommandSelectThumbnailName, Resources.CommandSelectThumbnailDescription, Resources.PluginName, Resources.PictureBrowserSubGroup)
        {
            // Execute acts only when the pressed button's type is in ConnectedButtonTypeIDs.
            this.ButtonOnlyCommand = true;
            this.ConnectedButtonTypeIDs = new List<string>();
            this.ConnectedButtonTypeIDs.Add("{45E054D8-9399-453b-8485-DDC72B31F7CB}");
            this.ConnectedButtonTypeIDs.Add("{6A20FE1D-BD31-4C5E-A5B3-242293FFB01E}");
            this.ConnectedButtonTypeIDs.Add("{6D09EFBA-8F2C-468a-9CFD-FFDBC168C0BD}");
            this.ConnectedButtonTypeIDs.Add("{FAD62BFF-688B-48a4-941A-E53412E8AA8C}");
            this.ConnectedButtonTypeIDs.Add("{72C371B8-6518-416a-ABDF-87ADBBA1E0D7}");
            this.ConnectedButtonTypeIDs.Add("{C26F06F0-8FF0-463a-AC38-3EAA7E90C4E3}");
            this.ConnectedButtonTypeIDs.Add("{3D349529-90F7-43c4-9A9C-2772B2E234C9}");
        }

        public override void Execute(List<IProperty> properties)
        {
            this.ExecuteCount++;
            DisplayButton pressedButton = this.Plugin.DisplayDocument.PressedButton;
            // Nothing happens when no button is pressed, when the button type is not connected, or
            // when no page handler exists.
            if (pressedButton == null)
            {
                return;
            }
            string pressedButtonTypeID = pressedButton.ButtonType.ButtonTypeID;
            if (this.ConnectedButtonTypeIDs.Contains(pressedButtonTypeID))
            {
                var pageHandler = this.Document.GetPageHandler(((PictureViewerPlugin)this.Plugin).GetBrowserName(), "");
                if (pageHandler != null)
                {

                    int index = pressedButton.ButtonType.ListIndex;
                    // In pictures-only mode the visible position is offset by the last filter's
                    // group count and by the picture list's scroll level; for example, ListIndex 2
                    // with 3 groups and scroll level 10 gives 15.
                    if (((PictureViewerPlugin)this.Plugin).GetUseOnlyPictures())
                    {
                        index += ((PictureViewerFilter)pageHandler.LastFilter).GetGroupsCount();
                        index += this.Document.OtherListsScrollManager.GetScrollLevel("{45E054D8-9399-453b-8485-DDC72B31F7CB}");
                    }
                    var scrollInfo = this.Document.OtherListsScrollManager.GetScrollInfo("{42499EA6-85DB-4cc6-A794-5A6474352443}");
                    if (scrollInfo != null)
                    {
                        // A FirstIndex pending on this other scroll list is added once and then
                        // reset to 0. With FirstIndex 4 the example becomes 19, and a later press
                        // adds nothing from it unless FirstIndex is set again.
                        index += scrollInfo.FirstIndex;
                        scrollInfo.FirstIndex = 0;
                    }
                    pageHandler.SelectItemByIndex(index);
                }
            }
        }
    }
}
