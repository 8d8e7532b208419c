/*
 * Shows a text of first, last and total positions for the OnlyGroups list, reading the scroll
 * entry stored under OnlyGroups.ButtonTypeID rather than under its own ID. Item changes refresh
 * every button of this type. If that shared entry does not exist yet, this class creates it in the
 * same way OnlyGroups does. As a result, whichever of the two types updates first sets up the
 * scroll state.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PictureViewer.Properties;
using VSCommunicatorLib;
namespace LanriNia.Communicator.PictureViewer.ButtonTypes
{
    public class OnlyGroupsScrollStatus : PluginBase.PluginButtonTypeClass<PictureViewerDocument>
    {
        public const string ButtonTypeID = "{05594186-47B2-4ce0-A173-4770C0B8A35B}";

        public OnlyGroupsScrollStatus(PictureViewerDocument document)
            : base(
                ButtonTypeID,
                Resources.ButtonTypeOnlyGroupsScrollInfo,
                Resources.ButtonTypeOnlyGroupsScrollInfoDesription,
                Resources.PluginName,
                Resources.PictureBrowserFoldersInfoSubGroup
                )
        {
            Document = document;
            base.Document.OnItemsChange += Document_OnItemsChange;
        }

        void Document_OnItemsChange(object sender, System.EventArgs e)
        {
            if (Plugin == null || Plugin.DisplayDocument == null) return;

            Plugin.DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(ButtonTypeID);
        }

        public override void UpdateButton(int buttonID, List<PluginBase.IProperty> properties)
        {
            var button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (button != null)
            {
                PageHandler pageHandler = Document.GetPageHandler(((PictureViewerPlugin)Plugin).GetBrowserName(), "");

                // Keyed by the OnlyGroups ID, so this text follows the group list's scrolling.
                var scrollInfo = Document.OtherListsScrollManager.GetScrollInfo(OnlyGroups.ButtonTypeID);


                //Lägger öp dubbeladress som kan behöva tas bort i fall det finns "..".
                int dubbelAdressInc = 0;
                // A ".." first item is counted so it can be removed from the total below.
                Item item = pageHandler.LastFilter.OutputItems.GetAt(0);
                if (item != null)
                {
                    if (item.ID == "..")
                    {
                        dubbelAdressInc = 1;
                    }
                }



                //Detta är en "bugg" för det ska inte gå riktigt som detta. Men detta ska fungera i huvudsak fram till att MulitPane tänkandet stöds och då måste detta göras om.
                if (scrollInfo == null || scrollInfo.UiListSize == 0)
                {
                    Page page = button.Page;
                    // The UI size comes from the OnlyGroups buttons on this button's page, not
                    // from buttons of this type.
                    int numberOfAllElements = page.GetHighestListIndexByType(OnlyGroups.ButtonTypeID) + 1;

                    // Here the total is set only while creating the entry, before SetScrolling;
                    // after that, OnlyGroups keeps it current on each of its updates.
                    Document.OtherListsScrollManager.SetSizeOfAll(OnlyGroups.ButtonTypeID, ((PictureViewerFilter)pageHandler.LastFilter).GetGroupsCount() - dubbelAdressInc);
                    Document.OtherListsScrollManager.SetScrolling(PluginUtilities.Commands.ScrollType.ScrollDown, 0, numberOfAllElements, OnlyGroups.ButtonTypeID);
                    scrollInfo = Document.OtherListsScrollManager.GetScrollInfo(OnlyGroups.ButtonTypeID);
                }

                if (scrollInfo == null) return;


                // The last shown position is capped at the total: FirstIndex 4, UiListSize 5 and 7
                // elements give min(7, 9) = 7.
                int lastElement = System.Math.Min(scrollInfo.NumberOfAllElements, scrollInfo.UiListSize + scrollInfo.FirstIndex);
                // Shown positions are 1-based, so FirstIndex 4 appears as 5.
                int firstElement = scrollInfo.FirstIndex + 1;
                int sizeOfPictureFolder = scrollInfo.NumberOfAllElements;

                // For an empty list with FirstIndex 0, the text becomes 0, 0 and 0 instead of
                // starting at 1.
                if (sizeOfPictureFolder == 0)
                {
                    firstElement = 0;
                }

                // ScrollInfoMask receives first, last and total, in that order.
                button.TextObject.Text = string.Format(Resources.ScrollInfoMask, firstElement, lastElement, sizeOfPictureFolder);
            }
        }
        public override void UpdateButtonSetupView(int buttonID, List<PluginBase.IProperty> properties)
        {
            var button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (button != null)
            {
                button.FixedSetupViewText = Name;
                button.LockNormalText = true;
            }
        }
    }
}
