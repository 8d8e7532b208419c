using System;
using System.Collections.Generic;
using System.Windows.Forms;

using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Utilities;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginUtilities.Commands;

namespace LanriNia.Communicator.PictureViewer.ButtonTypes
{
    /// <summary>
    /// List button type showing the created date of the picture at this button's list position in
    /// the browser; non-pictures and groups hide the button.
    /// </summary>
    public class BrowserCreatedPictureItem : ResetableMultiselectableList
    {
        public const string ButtonTypeID = "{C26F06F0-8FF0-463a-AC38-3EAA7E90C4E3}";

        public BrowserCreatedPictureItem(PictureViewerDocument document)
            : base(ButtonTypeID, Properties.Resources.ButtonTypeBrowserPictureCreatedItem,
                                 Properties.Resources.ButtonTypeBrowserPictureCreatedItemDescription,
                                 Properties.Resources.PluginName,
                                 Properties.Resources.PictureBrowserItemsSubGroup)
        {
            Document = document;

            DefaultCommands = new List<string>();
            DefaultCommands.Add("{BD300CE4-ABC8-4abc-9ADF-962EB8638979}");
            // Any change to the browser items can move pictures between list positions, so all
            // buttons of this type are refreshed.
            Document.OnItemsChange += new OnItemsChangeEventHandler(Document_OnItemsChange);
            IsList = true;
        }

        private void Document_OnItemsChange(object sender, EventArgs e)
        {
            // If we don't have a plugin or a displaydocument, return.
            if (Plugin == null || Plugin.DisplayDocument == null)
            {
                return;
            }

            Plugin.DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(ButtonTypeID);
        }

        protected override void UpdateButtonAfterSelection(int buttonID, List<IProperty> properties)
        {
            var button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (button != null)
            {
                var pageHandler = Document.GetPageHandler(((PictureViewerPlugin)Plugin).GetBrowserName(), String.Empty);

                Item item = null;
                // ListIndex is the button's zero-based position among list buttons of this type on
                // its page.
                var index = button.ButtonType.ListIndex;

                if (((PictureViewerPlugin)Plugin).GetUseOnlyPictures())
                {
                    // If only pictures are displayed, groups are shown in the menu.
                    index += ((PictureViewerFilter)pageHandler.LastFilter).GetGroupsCount();
                    // In picture-only mode groups sit in the menu list, so the index skips the
                    // group count and then the menu scroll level. For example list index 0 with 2
                    // groups and scroll level 5 reads output item 7.
                    index += Document.OtherListsScrollManager.GetScrollLevel("{45E054D8-9399-453b-8485-DDC72B31F7CB}");
                    item = pageHandler.LastFilter.OutputItems.GetAt(index);
                }
                else
                {
                    // The flag is cleared before the check so the saved scroll position is
                    // restored only once, on the first button updated after startup.
                    if (((PictureViewerPlugin)Plugin).ThumbnailScrollCheck == true)
                    {
                        ((PictureViewerPlugin)Plugin).ThumbnailScrollCheck = false;
                        ScrollInfo scrollInfo;
                        // Initial startup. Sets the scrolling to the place it was when it was last seen.
                        if ((scrollInfo = pageHandler.GetScrollInfo()) != null)
                        {
                            // Save the included amount of menu itmes so as to not calculate seperately while setting the scrolling.
                            var menuItems = button.Page.GetHighestListIndexByType("{45E054D8-9399-453b-8485-DDC72B31F7CB}") + 1;
                            // Scrolling is reset to the top only when the page's menu size differs
                            // from the size the saved scroll info was taken with; menuItems is the
                            // highest menu list index plus one.
                            if (menuItems != scrollInfo.UiListSize)
                            {
                                pageHandler.SetScrolling(ScrollType.ABSOLUTESCROLLLEVEL, 0, menuItems);
                            }
                        }
                    }

                    item = pageHandler.GetItemByIndex(index);
                }

                // Groups and non-picture items have no created date, so they hide the button.
                if (item != null && item is Picture && !item.IsGroup)
                {
                    button.Visible = true;

                    // Set the word ellipsis text attribute to make the ellipsis break on words instead of
                    // characters.
                    button.TextObject.WordEllipsis = (!button.TextObject.WrapText && button.TextObject.CutText);

                    button.TextObject.Text = ((Picture)item).Created.ToShortDateString();
                    return;
                }

                button.Visible = false;
            }
        }

        /// <summary></b>Important:</b> Only update the button attempt of being too smart to save a few update calls might cause problems when buttons are initially instanced         
        /// on the inter-panel containers.
        /// </summary>
        /// <param name="buttonID">
        ///     The ID of the button that get's set up.
        /// </param>
        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            var button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            
            if (button != null)
            {
                // The setup label numbers list buttons from one, so list index 0 shows as "Name
                // 1".
                button.FixedSetupViewText = Name + " " + (button.ButtonType.ListIndex + 1);

                button.LockNormalText = true;
            }
        }

        protected override bool IsSelected(int index)
        {
            // The index gets the same picture-only offset used when filling the button.
            var pageItem = GetShownBrowserItem(index);

            if (pageItem != null && pageItem.IsSelected)
            {
                return true;
            }

            return false;
        }
    }
}
