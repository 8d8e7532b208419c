/*
 * Drives a list of browser buttons, one per list index, and only shows or hides each one depending
 * on whether an item exists at its position; it sets no text or image. It derives from
 * ResetableMultiselectableList, overriding UpdateButtonAfterSelection and making IsSelected report
 * false for every index. Item changes refresh every button of this type. How the item index is
 * found depends on the plugin's only-pictures setting. In that mode pictures follow all groups in
 * the filter output, so the group count and a separate scroll level are added. Otherwise the page
 * handler resolves the index, after an optional one-time repair of its scroll size.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PictureViewer.Properties;
using VSCommunicatorLib;

namespace LanriNia.Communicator.PictureViewer.ButtonTypes
{
    public class PictureBackgroundItem : ResetableMultiselectableList
    {
        public const string ButtonTypeID = "{6A20FE1D-BD31-4C5E-A5B3-242293FFB01E}";
        
        public PictureBackgroundItem(PictureViewerDocument document)
            : base(
                ButtonTypeID,
                Resources.ButtonTypePictureBackgroundItemName,
                Resources.ButtonTypePictureBackgroundDescription,
                Resources.PluginName,
                Resources.PictureBrowserItemsSubGroup
                )
        {
            // As a list type, each button's ButtonType.ListIndex selects which item it stands for.
            IsList = true;
      
            Document = document;
            DefaultCommands = new List<string>();
            DefaultCommands.Add("{BD300CE4-ABC8-4abc-9ADF-962EB8638979}");
            base.Document.OnItemsChange += _document_OnItemsChange;
        }


      void _document_OnItemsChange(object sender, System.EventArgs e)
      {
        if (Plugin == null || Plugin.DisplayDocument == null) return;

        Plugin.DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(ButtonTypeID);
      }
        public override void UpdateButtonSetupView(int buttonID, List<PluginBase.IProperty> properties)
        {
            var button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (button != null)
            {
                button.FixedSetupViewText =  Name + " " + (button.ButtonType.ListIndex + 1);
                button.LockNormalText = true;
            }
        }

        protected override void UpdateButtonAfterSelection(int buttonID, List<PluginBase.IProperty> properties)
        {
            var button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (button != null)
            {

                PageHandler pageHandler = Document.GetPageHandler(((PictureViewerPlugin)Plugin).GetBrowserName(), "");

                Item item = null;


                int sumScrollLevel = button.ButtonType.ListIndex;
                if (((PictureViewerPlugin)Plugin).GetUseOnlyPictures())
                {
                    // Groups come first in the output, so their count is added; list index 1 with
                    // 3 groups and scroll level 4 reads output item 8.
                    sumScrollLevel += ((PictureViewerFilter)pageHandler.LastFilter).GetGroupsCount();

                    // This scroll level is read from the other-lists scroll manager under a
                    // separate type ID, not from the page handler.
                    sumScrollLevel += Document.OtherListsScrollManager.GetScrollLevel("{45E054D8-9399-453b-8485-DDC72B31F7CB}");

                    item = pageHandler.LastFilter.OutputItems.GetAt(sumScrollLevel);
                }
                else
                {


                    //Om thumbnail fältet är rubbat skal det åtgärdas
                    if (((PictureViewerPlugin)Plugin).ThumbnailScrollCheck)
                    {
                        ((PictureViewerPlugin)Plugin).ThumbnailScrollCheck = false;

                        // The flag was cleared just above, so only the first button to update
                        // after it is raised runs this size check.
                        ScrollInfo scrollInfo = pageHandler.GetScrollInfo();

                        if (scrollInfo != null)
                        {

                            int maxPictureListIndex = button.Page.GetHighestListIndexByType("{45E054D8-9399-453b-8485-DDC72B31F7CB}") + 1;

                            // If the number of buttons of that type on the page, which is the
                            // highest list index plus one, differs from the stored UI size,
                            // scrolling is reset to the top with the new size.
                            if (maxPictureListIndex != scrollInfo.UiListSize)
                            {
                                pageHandler.SetScrolling(PluginUtilities.Commands.ScrollType.ScrollDown, 0, maxPictureListIndex);
                            }
                        }
                    }

                    // In this mode the page handler maps the list index using its own scroll
                    // state.
                    item = pageHandler.GetItemByIndex(sumScrollLevel);
                }


                // Visibility is the only thing this method changes on the button.
                if (item != null)
                {
                    button.Visible = true;
                }
                else
                {
                    button.Visible = false;
                }
            }
        }
        /// <summary>
        /// Every index reports as not selected to the base list class.
        /// </summary>
        protected override bool IsSelected(int index)
        {
            return false;
        }
    }
}
