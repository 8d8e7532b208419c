/*
 * Shows on a display button which range of the current album's pictures is in view and how many
 * there are in total, and hides the button when no album is current. The constructor subscribes to
 * the album manager's change event, and the handler asks the host to update every button of this
 * type. UpdateButton reads the album's scroll state for the display document. If that state is
 * missing, it first sizes it from the page. It then passes first shown, last shown and total
 * through a resource mask.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PictureViewer.Properties;

namespace LanriNia.Communicator.PictureViewer.ButtonTypes
{
    public class AlbumPictureScrollInfo : PluginButtonTypeClass<PictureViewerDocument>
    {
        public const string ButtonTypeID = "{8C9B20AD-34AF-4d7a-9CE7-5DCE40B2CBBD}";

        public AlbumPictureScrollInfo(PictureViewerDocument document)
            :base(ButtonTypeID, Resources.ButtonTypeAlbumPictureScrollInfoName, Resources.ButtonTypeAlbumPictureScrollInfoDescription, Resources.PluginName, Resources.SelectedAlbumPicturesInfoSubGroup)
        {
            Document = document;
            Document.PictureLibrary.AlbumManager.OnAlbumChanged += 
                new AlbumChangedEventHandler(AlbumManager_OnAlbumChanged);
        }

        /// <summary>
        /// Returns early when the event fires before this type has a plugin and a display document,
        /// since there is nothing to update yet.
        /// </summary>
        private void AlbumManager_OnAlbumChanged(object sender, EventArgs e)
        {
            if (Plugin == null || Plugin.DisplayDocument == null)
            {
                return;
            }
            
            Plugin.DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(ButtonTypeID);
        }

        /// <summary>
        /// Expects Plugin and its DisplayDocument to be set when the host calls it.
        /// </summary>
        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            VSCommunicatorLib.DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (button != null)
            {
                PictureAlbum album = Document.PictureLibrary.AlbumManager.CurrentAlbum;

                if (album != null)
                {
                    button.Visible = true;
                    ScrollInfo scrollInfo = album.GetScrollInfo(Plugin.DisplayDocument);

                    // Sets up scrolling when it is missing or has no visible rows. The list size
                    // is the page's highest list index for the given button type plus one, so
                    // highest index 7 gives 8 rows starting at 0. The state is then read again.
                    if (scrollInfo == null || scrollInfo.UiListSize == 0)
                    {
                        VSCommunicatorLib.Page page = button.Page;
                        int listSize = page.GetHighestListIndexByType("{6D21B7E5-FC7F-4f88-8BC3-B3957F718CF5}") + 1;
                        album.SetScrolling(PluginUtilities.Commands.ScrollType.ListSize, 0, listSize, Plugin.DisplayDocument);
                        scrollInfo = album.GetScrollInfo(Plugin.DisplayDocument);
                    }

                    if (scrollInfo == null)
                    {
                        return;
                    }

                    // Example: FirstIndex 10, UiListSize 5 and 12 pictures give a last index of
                    // min(12, 15) = 12 and a 1-based first index of 11, so the mask gets 11, 12,
                    // 12.
                    int lastIndex = Math.Min(scrollInfo.NumberOfAllElements, scrollInfo.UiListSize + scrollInfo.FirstIndex);
                    int firstIndex =  scrollInfo.FirstIndex + 1;

                    // An empty album or a zero-size list shows 0 for both ends rather than a
                    // 1-based first index.
                    if (scrollInfo.NumberOfAllElements == 0 || scrollInfo.UiListSize == 0)
                    {
                        firstIndex = 0;
                        lastIndex = 0;
                    }

                    button.TextObject.Text = String.Format(Resources.ScrollInfoMask, firstIndex, 
                        lastIndex, scrollInfo.NumberOfAllElements);
                }
                else
                {
                    button.Visible = false;
                }
            }
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            VSCommunicatorLib.DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (button != null)
            {
                button.FixedSetupViewText = Name;
                button.LockNormalText = true;
            }
        }
    }
}
