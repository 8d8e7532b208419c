using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Commands;
using VSCommunicatorLib;

namespace LanriNia.Communicator.PictureViewer.ButtonTypes
{
    /// <summary>
    /// A button type which shows the file name of a thumbnail.
    /// </summary>
    public class ThumbnailLabel : ResetableMultiselectableList  // Needs to be public
    {
        /// <summary>
        /// The ID of this button type.
        /// </summary>
        public const string ButtonTypeID = "{6D09EFBA-8F2C-468a-9CFD-FFDBC168C0BD}";

        #region Constructors

        /// <summary>
        /// One label per list slot; the label shows the title of the item at the same slot position
        /// as the thumbnails.
        /// </summary>
        public ThumbnailLabel(PictureViewerDocument document)  // Needs to be public
            : base(ButtonTypeID, Properties.Resources.ButtonTypeThumbnailLabelName, Properties.Resources.ButtonTypeThumbnailLabelDescription, Properties.Resources.PluginName, Properties.Resources.PictureBrowserItemsSubGroup) // Needs the proper ID, name description, and subgroup
        {
            Document = document;

            DefaultCommands = new List<string>();
            // Pressing a label toggles selection of its picture unless the user assigns other
            // commands.
            DefaultCommands.Add(Commands.SelectThumbnail.CommandID);

            Document.OnItemsChange += new OnItemsChangeEventHandler(Document_OnItemsChange);
            // Set after subscribing, but before any update can run, so slot indexes are assigned
            // as for the other thumbnail list types.
            IsList = true;
        }

        #endregion Constructors

        #region Methods
        private void Document_OnItemsChange(object sender, EventArgs e)
        {
            if (Plugin == null || Plugin.DisplayDocument == null)
            {
                return;
            }

            Plugin.DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(ButtonTypeID);
        }

        /// <summary>
        /// Updates the button with the label of the thumbnail.
        /// </summary>
        /// <param name="buttonID">ID of the button to be updated.</param>
        /// <param name="properties">A list of the properties for this button.</param>
        protected override void UpdateButtonAfterSelection(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                PageHandler pageHandler = Document.GetPageHandler(((PictureViewerPlugin)Plugin).GetBrowserName(), "");
                Item item = null;

                // Determine Item Index
                int itemIndex = button.ButtonType.ListIndex;

                // Use Filtered Results
                if (((PictureViewerPlugin)Plugin).GetUseOnlyPictures())
                {
                    // Skips the group entries at the head of the filter output so labels line up
                    // with the picture thumbnails.
                    itemIndex += ((PictureViewerFilter)pageHandler.LastFilter).GetGroupsCount();
                    // Uses the thumbnail list's scroll level, not a separate one, so labels scroll
                    // together with the pictures.
                    itemIndex += Document.OtherListsScrollManager.GetScrollLevel(PictureThumbnail.ButtonTypeID);
                    item = pageHandler.LastFilter.OutputItems.GetAt(itemIndex);
                }

                // Use Preset Items
                else
                {
                    // Update Thumbnail Dimensions If Needed
                    if (((PictureViewerPlugin)Plugin).ThumbnailScrollCheck)
                    {
                        ((PictureViewerPlugin)Plugin).ThumbnailScrollCheck = false;
                        int newSize;
                        ScrollInfo scrollInfo = pageHandler.GetScrollInfo();
                        if (scrollInfo != null)
                        {
                            // Visible slot count is taken from the thumbnail buttons on the page,
                            // not from the labels, so both lists share one page size.
                            newSize = button.Page.GetHighestListIndexByType(PictureThumbnail.ButtonTypeID) + 1;
                            if (newSize != scrollInfo.UiListSize)
                            {
                                pageHandler.SetScrolling(ScrollType.All, 0, newSize);
                            }
                        }
                    }
                    item = pageHandler.GetItemByIndex(itemIndex);
                }

                // Draw Normally
                if (item != null)
                {
                    button.Visible = true;
                    // Ellipsis is only wanted when text is cut on a single line; wrapped text
                    // keeps whole words.
                    button.TextObject.WordEllipsis = !button.TextObject.WrapText && button.TextObject.CutText;
                    button.TextObject.Text = item.Title;
                }
                // For Blank Buttons
                else
                {
                    // Hiding rather than clearing the text keeps unused slots from showing a stale
                    // title.
                    button.Visible = false;
                }
            }
        }

        /// <summary>
        /// Updates the button in setup view.
        /// </summary>
        /// <param name="buttonID">ID of the button to be updated.</param>
        /// <param name="properties">A list of the properties for this button.</param>
        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                // Setup view shows the type name plus the one-based slot number, for example "Name
                // 1" for slot 0.
                button.FixedSetupViewText = Name + " " + (button.ButtonType.ListIndex + 1);
                button.LockNormalText = true;
            }
        }

        /// <summary>
        /// Checks selection of the item the label shows, using the same group offset and scroll
        /// level as the pictures-only branch.
        /// </summary>
        protected override bool IsSelected(int index)
        {
            Item item = GetShownBrowserItem(index);
            if (item != null)
            {
                if (item.IsSelected == true)
                {
                    return true;
                }
            }
            return false;
        }

        #endregion Methods
    }
}
