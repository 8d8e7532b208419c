/*
 * Shows on a display button which range of albums is listed and how many albums exist. It reads
 * and sets scrolling on the album manager itself rather than on one album, so it has no hidden
 * state for a missing current album. The list size comes from the page's buttons of the type whose
 * ID ActivateAlbum also accepts. Album changes ask the host to update all buttons of this type
 * once a plugin and display document are set.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PictureViewer.Properties;

namespace LanriNia.Communicator.PictureViewer.ButtonTypes
{
    public class AlbumScrollInfo : PluginButtonTypeClass<PictureViewerDocument>
    {
        public const string ButtonTypeID = "{33B951C8-3899-4542-9860-65374922E4ED}";
        
        public AlbumScrollInfo(PictureViewerDocument document)
            :base(ButtonTypeID, Resources.ButtonTypeAlbumScrollInfoName, Resources.ButtonTypeAlbumScrollInfoDescription, Resources.PluginName, Resources.AlbumsInfoSubGroup)
        {
            Document = document;
            Document.PictureLibrary.AlbumManager.OnAlbumChanged += 
                new AlbumChangedEventHandler(AlbumManager_OnAlbumChanged);
        }

        /// <summary>
        /// Skips the update until the type is attached to a plugin that has a display document.
        /// </summary>
        private void AlbumManager_OnAlbumChanged(object sender, EventArgs e)
        {
            if (Plugin == null || Plugin.DisplayDocument == null)
            {
                return;
            }
            
            Plugin.DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(ButtonTypeID);
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            VSCommunicatorLib.DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (button != null)
            {
                ScrollInfo scrollInfo = Document.PictureLibrary.AlbumManager.GetScrollInfo(Plugin.DisplayDocument);
                // When the manager has no scroll state or a zero-size list, it is set up from the
                // page. The list size is the highest list index of that type plus one, so indexes
                // 0 to 5 give 6, starting at index 0.
                if (scrollInfo == null || scrollInfo.UiListSize == 0)
                {
                    VSCommunicatorLib.Page page = button.Page;
                    int listSize = page.GetHighestListIndexByType("{D3890AC3-E451-4ead-A22A-07CDBFE9B22C}") + 1;
                    
                    Document.PictureLibrary.AlbumManager.SetScrolling(PluginUtilities.Commands.ScrollType.ListSize, 0, listSize, Plugin.DisplayDocument);
                    scrollInfo = Document.PictureLibrary.AlbumManager.GetScrollInfo(Plugin.DisplayDocument);
                }

                if (scrollInfo == null)
                {
                    return;
                }

                // Example: FirstIndex 0, UiListSize 6 and 4 albums give a last index of min(4, 6)
                // = 4 and a first index of 1.
                int lastIndex = Math.Min(scrollInfo.NumberOfAllElements, scrollInfo.UiListSize + scrollInfo.FirstIndex);
                int firstIndex =  scrollInfo.FirstIndex + 1;

                // With no albums the first index shows as 0 rather than 1. Unlike the
                // album-picture variant, a zero list size does not reset both ends here.
                if (scrollInfo.NumberOfAllElements == 0)
                {
                    firstIndex = 0;
                }

                button.TextObject.Text = String.Format(Resources.ScrollInfoMask, firstIndex, 
                    lastIndex, scrollInfo.NumberOfAllElements);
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
