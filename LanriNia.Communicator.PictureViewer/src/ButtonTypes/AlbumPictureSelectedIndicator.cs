/*
 * Marks, for each list slot on a page, whether the current album's picture in that slot is
 * selected, by showing or hiding the button. As a list type, each placed button carries a
 * ListIndex, which is mapped through the album's UI position to a picture. Album changes ask the
 * host to update all buttons of this type once a plugin and display document exist.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PictureViewer.Properties;

namespace LanriNia.Communicator.PictureViewer.ButtonTypes
{
    public class AlbumPictureSelectedIndicator : PluginButtonTypeClass<PictureViewerDocument>
    {
        public const string ButtonTypeID = "{77A69B03-E840-4ec7-AEC8-0C3D18F3132D}";

        public AlbumPictureSelectedIndicator(PictureViewerDocument document)
            :base(ButtonTypeID, Resources.ButtonTypeAlbumPictureSelectedIndicatorName, Resources.ButtonTypeAlbumPictureSelectedIndicatorDescription, 
                Resources.PluginName, Resources.SelectedAlbumPicturesSubGroup)
        {
            // Makes this a list type, so each placed button gets its own ListIndex.
            IsList = true;
            Document = document;
            Document.PictureLibrary.AlbumManager.OnAlbumChanged += 
                new AlbumChangedEventHandler(AlbumManager_OnAlbumChanged);
        }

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
                PictureAlbum album = Document.PictureLibrary.AlbumManager.CurrentAlbum;

                if (album != null)
                {
                    // The slot is resolved through the album for this display document, and a slot
                    // with no picture yields null.
                    Picture picture = album.GetAtUi(button.ButtonType.ListIndex, Plugin.DisplayDocument);

                    if (picture != null && album.IsPictureSelected(picture.ID))
                    {
                        button.Visible = true;
                        return;
                    }
                } 

                // Reached when there is no album, no picture in the slot, or the picture is not
                // selected.
                button.Visible = false;
            }
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            VSCommunicatorLib.DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (button != null)
            {
                // The setup view shows the 1-based slot number, so ListIndex 0 displays "1".
                button.FixedSetupViewText = (button.ButtonType.ListIndex+1) + "";
                button.LockNormalText = true;
            }
        }
    }
}
