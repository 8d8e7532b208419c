/*
 * Fills a list of buttons with only the group items of the current browser page, one button per
 * list index, and hides any button whose slot holds no group. UpdateButton turns a button's list
 * index into an item index: it skips a leading ".." entry and adds the first visible index of a
 * scroll state kept in the document's OtherListsScrollManager under this type's ID. That scroll
 * state is created on first use, sized from the highest list index of this type on the page.
 * OnlyGroupsScrollStatus reads the same scroll entry to show its position text.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PictureViewer.Properties;
using VSCommunicatorLib;
namespace LanriNia.Communicator.PictureViewer.ButtonTypes
{
    public class OnlyGroups : PluginBase.PluginButtonTypeClass<PictureViewerDocument>
    {
        public const string ButtonTypeID = "{42499EA6-85DB-4cc6-A794-5A6474352443}";

        public OnlyGroups(PictureViewerDocument document)
            : base(
                ButtonTypeID,
                Resources.ButtonTypeOnlyGroups,
                Resources.ButtonTypeOnlyGroupsDescription,
                Resources.PluginName,
                Resources.PictureBrowserFoldersItemsSubGroup
                )
        {
            // As a list type, each placed button has its own ButtonType.ListIndex, which both
            // UpdateButton and the setup text read.
            IsList = true;
            Document = document;
            DefaultCommands = new List<string>();
            DefaultCommands.Add("{6602D638-FF45-4930-921B-330F12312815}");
            base.Document.OnItemsChange += _document_OnItemsChange;
        }

        void _document_OnItemsChange(object sender, System.EventArgs e)
        {
            if (Plugin == null || Plugin.DisplayDocument == null) return;

            Plugin.DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(ButtonTypeID);
        }
        public override void UpdateButton(int buttonID, List<PluginBase.IProperty> properties)
        {
            var button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (button != null)
            {
                int listIndex = button.ButtonType.ListIndex;

                //Lägger in dubbeladresser, dvs. tex "../" betyder att foldern man är i ska visas
                PageHandler pageHandler = Document.GetPageHandler(((PictureViewerPlugin)Plugin).GetBrowserName(), "");

                int dubbelAdressInc = 0;
                // Only the first output item is checked, and an ID of ".." there means the list
                // opens with a parent entry that the group buttons must step over.
                Item item = pageHandler.LastFilter.OutputItems.GetAt(0);
                if (item != null)
                {
                    if (item.ID == "..")
                    {
                        dubbelAdressInc = 1;
                    }
                }



                // With a ".." entry, list index 0 becomes 1, so the first button starts at the
                // first real item.
                listIndex += dubbelAdressInc;

                //Detta är standard scrolling eftersom den scroll som ska användas för denna information är av
                //inte av typen OnlyGroupsScrollStatus


               
                ScrollInfo scrollInfo = Document.OtherListsScrollManager.GetScrollInfo(ButtonTypeID);

                // A missing entry, or one with UiListSize 0, means scrolling is not set up yet, so
                // it is created at the top with room for every button of this type; buttons with
                // indices 0 to 4 give a size of 5.
                if (scrollInfo == null || scrollInfo.UiListSize == 0)
                {
                    int uiListSize = button.Page.GetHighestListIndexByType(ButtonTypeID) + 1;

                    Document.OtherListsScrollManager.SetScrolling(PluginUtilities.Commands.ScrollType.ScrollDown, 0, uiListSize, ButtonTypeID);
                    scrollInfo = Document.OtherListsScrollManager.GetScrollInfo(ButtonTypeID);
                }


                // If the manager still returns no entry, the button is left unchanged.
                if (scrollInfo == null) return;

                //Sätter storleken till listan vilket är avg för vilken grupp som ska visas detta är den kumulativa storlek på folder buttonsen och inte thumbnails.
                Document.OtherListsScrollManager.SetSizeOfAll(ButtonTypeID, ((PictureViewerFilter)pageHandler.LastFilter).GetGroupsCount() - dubbelAdressInc);
                // For example, list index 2 with ".." present and FirstIndex 3 reads item 2 + 1 +
                // 3 = 6.
                listIndex += scrollInfo.FirstIndex;


                item = pageHandler.GetItemByIndex(listIndex);

                // A non-group item at that index also hides the button, because this list shows
                // groups only.
                if (item != null && item.IsGroup)
                {
                    button.Visible = true;

                    button.TextObject.Text = item.Title;
                }
                else
                {
                    button.Visible = false;
                }
            }
        }
        public override void UpdateButtonSetupView(int buttonID, List<PluginBase.IProperty> properties)
        {
            var button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (button != null)
            {
                // Setup text numbers the buttons from 1, so list index 0 appears as the name
                // followed by 1.
                button.FixedSetupViewText = Name + " " + (button.ButtonType.ListIndex + 1);
                button.LockNormalText = true;
            }
        }
    }
}
