/*
 * Shows the current scroll position of a thumbnail list as "first, last, total" text in a button.
 * The constructor subscribes to the document's item-change event, and the handler asks the button
 * type handler to refresh every button of this type. UpdateButton takes one of two paths, chosen
 * by the plugin's GetUseOnlyPictures. In pictures-only mode, scroll state lives in the document's
 * OtherListsScrollManager, keyed by the list type string, and is set up from the filter's picture
 * count. Otherwise it comes from the page handler: it is rebuilt when the plugin's
 * ThumbnailScrollCheck flag is set, and a leading ".." item is left out of the figures.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Commands;
using VSCommunicatorLib;

namespace LanriNia.Communicator.PictureViewer.ButtonTypes
{
    /// <summary>
    /// A button type which shows the scrolling position.
    /// </summary>
    public class ThumbnailScrollInfo : PluginButtonTypeClass<PictureViewerDocument>  // Needs to be public
    {
        /// <summary>
        /// The ID of this button type.
        /// </summary>
        public const string ButtonTypeID = "{C9C928C7-CE0B-4fdd-B294-6AD41F814177}";

        #region Constructors

        public ThumbnailScrollInfo(PictureViewerDocument document)  // Needs to be public
            : base(ButtonTypeID, Properties.Resources.ButtonTypeThumbnailScrollInfoName, Properties.Resources.ButtonTypeThumbnailScrollInfoDescription, Properties.Resources.PluginName, Properties.Resources.PictureBrowserInfoSubGroup) // Needs the proper ID, name description, and subgroup
        {
            Document = document;

            // Without this subscription the text would go stale when the document's items change.
            Document.OnItemsChange += new OnItemsChangeEventHandler(Document_OnItemsChange);
        }

        #endregion Constructors

        #region Methods

        private void Document_OnItemsChange(object sender, EventArgs e)
        {
            // The refresh is skipped while the plugin or its display document is not yet
            // available.
            if (Plugin == null || Plugin.DisplayDocument == null)
            {
                return;
            }

            Plugin.DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(ButtonTypeID);
        }


        /// <summary>
        /// Updates the button with some status text.
        /// </summary>
        /// <param name="buttonID">ID of the button to be updated.</param>
        /// <param name="properties">A list of the properties for this button.</param>
        public override void UpdateButton(int buttonID, List<IProperty> properties) // Needs to be public
        {
            DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            // An ID that does not resolve to a button leaves everything unchanged.
            if (button != null)
            {
                // Both paths use this handler's LastFilter, either for the picture count or to
                // look for the ".." item.
                PageHandler pageHandler = Document.GetPageHandler(((PictureViewerPlugin)Plugin).GetBrowserName(), "");
                ScrollInfo scrollInfo = null;
                Page page;
                int oldSize, lastElement, firstDisplayedElement, totalElements;

                // Use Filtered Results
                if (((PictureViewerPlugin)Plugin).GetUseOnlyPictures())
                {
                    // Pictures-only mode keeps its scroll state in the document's shared scroll
                    // manager rather than in the page handler.
                    scrollInfo = Document.OtherListsScrollManager.GetScrollInfo("{45E054D8-9399-453b-8485-DDC72B31F7CB}");
                    // Ensure Proper Scroll State
                    if ((scrollInfo == null) || (scrollInfo.UiListSize == 0))
                    {
                        page = button.Page;
                        // The total is set to the filter's picture count before scrolling is
                        // initialised.
                        Document.OtherListsScrollManager.SetSizeOfAll("{45E054D8-9399-453b-8485-DDC72B31F7CB}", ((PictureViewerFilter)pageHandler.LastFilter).GetPicturesCount());
                        // The slot count is the highest list index on the page plus one; for
                        // indices 0 to 11 that is 12.
                        oldSize = page.GetHighestListIndexByType("{45E054D8-9399-453b-8485-DDC72B31F7CB}") + 1;
                        Document.OtherListsScrollManager.SetScrolling(ScrollType.All, 0, oldSize, "{45E054D8-9399-453b-8485-DDC72B31F7CB}");
                        scrollInfo = Document.OtherListsScrollManager.GetScrollInfo("{45E054D8-9399-453b-8485-DDC72B31F7CB}");
                    }
                    // Return If Necessary
                    if (scrollInfo == null)
                    {
                        // If setup still yields no scroll info, the button keeps its previous
                        // text.
                        return;
                    }

                    // Get Information
                    lastElement = Math.Min(scrollInfo.NumberOfAllElements, scrollInfo.UiListSize + scrollInfo.FirstIndex);
                    totalElements = scrollInfo.NumberOfAllElements;
                    // With FirstIndex 10, UiListSize 12 and 15 elements, the text reads 11, 15
                    // (the smaller of 15 and 22) and 15; Math.Max keeps the first number from
                    // going negative.
                    firstDisplayedElement = Math.Max(scrollInfo.FirstIndex + 1, 0);
                    // An empty list shows 0 as the first number instead of 1.
                    if (totalElements == 0)
                    {
                        firstDisplayedElement = 0;
                    }

                    // Update Button
                    button.TextObject.Text = string.Format(Properties.Resources.ScrollInfoMask, firstDisplayedElement, lastElement, totalElements);
                    // Returning here stops the preset-items code below from overwriting the text.
                    return;
                }

                // Use Preset Items
                scrollInfo = pageHandler.GetScrollInfo();

                // Update Thumbnail Dimensions If Needed
                if (((PictureViewerPlugin)Plugin).ThumbnailScrollCheck)
                {
                    ((PictureViewerPlugin)Plugin).ThumbnailScrollCheck = false;
                    // The shared check flag is cleared by whichever thumbnail button type sees it
                    // first, even when no scroll info exists yet.
                    if (scrollInfo != null)
                    {
                        oldSize = button.Page.GetHighestListIndexByType("{45E054D8-9399-453b-8485-DDC72B31F7CB}") + 1;
                        if (oldSize != scrollInfo.UiListSize)
                        {
                            // Dropping a stale size forces the reset below, which sets scrolling
                            // again from 0 with the page's current slot count.
                            scrollInfo = null;
                        }
                    }
                }

                // Ensure At Least Default
                if ((scrollInfo == null) || (scrollInfo.UiListSize == 0))
                {
                    page = button.Page;
                    oldSize = page.GetHighestListIndexByType("{45E054D8-9399-453b-8485-DDC72B31F7CB}") + 1;
                    pageHandler.SetScrolling(ScrollType.All, 0, oldSize);
                    scrollInfo = pageHandler.GetScrollInfo();
                }
                // Return If Necessary
                if (scrollInfo == null)
                {
                    return;
                }

                // Get Information
                lastElement = Math.Min(scrollInfo.NumberOfAllElements, scrollInfo.UiListSize + scrollInfo.FirstIndex);
                firstDisplayedElement = scrollInfo.FirstIndex + 1;
                totalElements = scrollInfo.NumberOfAllElements;
                // An empty list shows 0 as the first number instead of 1.
                if (totalElements == 0)
                {
                    firstDisplayedElement = 0;
                }
                else if ((pageHandler.LastFilter.OutputItems.Items.Count > 0) && pageHandler.LastFilter.OutputItems.Items[0].Title == "..")
                {   // ".." Item Was Found, Adjust Counts Accordingly
                    // A ".." entry is counted by the scroll info but is not a picture; when it is
                    // the only item, all three figures become 0.
                    if (pageHandler.LastFilter.OutputItems.Items.Count == 1)
                    {
                        firstDisplayedElement = 0;
                        lastElement = 0;
                        totalElements = 0;
                    }
                    else
                    {
                        // With 12 slots from FirstIndex 0 over 15 items that include "..", the
                        // text becomes 1, 11, 14; the first number stays at 1 rather than dropping
                        // to 0.
                        if (firstDisplayedElement > 1)
                        {
                            firstDisplayedElement--;
                        }
                        lastElement--;
                        totalElements--;
                    }
                }

                // Update Button
                button.TextObject.Text = string.Format(Properties.Resources.ScrollInfoMask, firstDisplayedElement, lastElement, totalElements);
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
                // Setup view shows only the type name, never the scroll figures.
                button.FixedSetupViewText = Name;
                button.LockNormalText = true;
            }
        }

        #endregion Methods
    }
}
