using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Commands;
using VSCommunicatorLib;

namespace LanriNia.Communicator.PictureViewer.ButtonTypes
{
    /// <summary>
    /// A button used for creating list indicators for selected thumbnails.
    /// </summary>
    public class PictureThumbnailSelectedIndicator : PluginButtonTypeClass<PictureViewerDocument>  // Needs to be public
    {
        /// <summary>
        /// The ID of this button type.
        /// </summary>
        public const string ButtonTypeID = "{FAD62BFF-688B-48a4-941A-E53412E8AA8C}";

        #region Constructors
        /// <summary>
        /// Each instance is one indicator per list slot; which thumbnail a slot marks is worked out
        /// later from its ListIndex.
        /// </summary>
        public PictureThumbnailSelectedIndicator(PictureViewerDocument document)  // Needs to be public
            : base(ButtonTypeID, Properties.Resources.ButtonTypeThumbnailSelectedName, Properties.Resources.ButtonTypeThumbnailSelectedDescription, Properties.Resources.PluginName, Properties.Resources.PictureBrowserItemsSubGroup) // Needs the proper ID
        {
            // Marks this type as a list, so buttons of it on a page get consecutive ListIndex
            // values starting at zero.
            IsList = true;

            Document = document;
            // Redraws every indicator whenever the document's items change, since selection and
            // scrolling move which thumbnail each slot shows.
            Document.OnItemsChange += new OnItemsChangeEventHandler(Document_OnItemsChange);
        }

        #endregion Constructors

        #region Methods

        private void Document_OnItemsChange(object sender, EventArgs e)
        {
            // The event can fire before the plugin is attached to a display, so there is nothing
            // to update yet.
            if (Plugin == null || Plugin.DisplayDocument == null)
            {
                return;
            }

            Plugin.DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(ButtonTypeID);
        }

        /// <summary>
        /// Sets the visibility of this buttons by their selection status.
        /// </summary>
        /// <param name="buttonID">ID of the button to be updated.</param>
        /// <param name="properties">A list of the properties for this button.</param>
        public override void UpdateButton(int buttonID, List<IProperty> properties) // Needs to be public
        {
            DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                PageHandler pageHandler = Document.GetPageHandler(((PictureViewerPlugin)Plugin).GetBrowserName(), "");
                Item item;
                // Determine Item Index
                int itemIndex = button.ButtonType.ListIndex;
                // Use Filtered Results
                if (((PictureViewerPlugin)Plugin).GetUseOnlyPictures())
                {
                    // With only pictures shown, the filter output still begins with its groups, so
                    // skipping them maps slot 0 to the first picture.
                    itemIndex += ((PictureViewerFilter)pageHandler.LastFilter).GetGroupsCount();
                    // Adds the thumbnail list's scroll offset; for example slot 2 with 3 groups
                    // and scroll level 10 reads output item 15.
                    itemIndex += Document.OtherListsScrollManager.GetScrollLevel("{45E054D8-9399-453b-8485-DDC72B31F7CB}");
                    item = pageHandler.LastFilter.OutputItems.GetAt(itemIndex);
                }
                // Use Preset Items
                else
                {
                    // Update Thumbnail Dimensions If Needed
                    if (((PictureViewerPlugin)Plugin).ThumbnailScrollCheck)
                    {
                        ((PictureViewerPlugin)Plugin).ThumbnailScrollCheck = false;
                        // This resize check is shared through the plugin's ThumbnailScrollCheck
                        // flag, so whichever button type updates first does it once and clears the
                        // flag.
                        int newSize;
                        ScrollInfo scrollInfo = pageHandler.GetScrollInfo();
                        if (scrollInfo != null)
                        {
                            // The page's highest thumbnail ListIndex plus one is the number of
                            // visible thumbnail slots; for indexes 0 to 7 that is 8.
                            newSize = button.Page.GetHighestListIndexByType("{45E054D8-9399-453b-8485-DDC72B31F7CB}") + 1;
                            if (newSize != scrollInfo.UiListSize)
                            {
                                pageHandler.SetScrolling(ScrollType.All, 0, newSize);
                            }
                        }
                    }
                    // In this mode the page handler applies its own scroll offset, so the raw slot
                    // index is passed.
                    item = pageHandler.GetItemByIndex(itemIndex);
                }

                // An empty slot past the end of the list yields a null item and hides the marker.
                if (item != null && item.IsSelected)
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
        /// Updates the button in setup view.
        /// </summary>
        /// <param name="buttonID">ID of the button to be updated.</param>
        /// <param name="properties">A list of the properties for this button.</param>
        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties) // Needs to be public
        {
            DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                // Setup view shows the one-based slot number, so slot 0 reads "1".
                button.FixedSetupViewText = "" + (button.ButtonType.ListIndex + 1);
                button.LockNormalText = true;
            }
        }

        #endregion Methods
    }
}
