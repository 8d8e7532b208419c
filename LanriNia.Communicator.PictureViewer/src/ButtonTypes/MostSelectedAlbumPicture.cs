/*
 * Shows, as the button's image, the picture that the current album reports as most selected. The
 * button is hidden when there is no album, no such picture, or that picture is no longer selected.
 * Refreshes are driven by the album manager's album-changed event rather than by item changes, and
 * each refresh updates every button of this type.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PictureViewer.Properties;
using VSCommunicatorLib;
namespace LanriNia.Communicator.PictureViewer.ButtonTypes
{
    public class MostSelectedAlbumPicture : PluginBase.PluginButtonTypeClass<PictureViewerDocument>
    {
        public const string ButtonTypeID = "{2B5C8F59-F8EE-4cbd-A65C-5C987160D91F}";

        public MostSelectedAlbumPicture(PictureViewerDocument document)
            : base(
                ButtonTypeID,
                Resources.ButtonTypeAlbumSelectedPicture,
                Resources.ButtonTypeAlbumSelectedPictureDescription,
                Resources.PluginName,
                Resources.SelectedAlbumSelectedPictureSubGroup
                )
        {
            Document = document;
            // The whole chain Document.PictureLibrary.AlbumManager must already exist when the
            // constructor runs, or the subscription throws.
            base.Document.PictureLibrary.AlbumManager.OnAlbumChanged += AlbumManager_OnAlbumChanged;
        }

        void AlbumManager_OnAlbumChanged(object sender, AlbumChangedEventArgs e)
        {
            if (Plugin == null || Plugin.DisplayDocument == null) return;

            Plugin.DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(ButtonTypeID);
        }

        public override void UpdateButton(int buttonID, List<PluginBase.IProperty> properties)
        {
            var button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (button != null)
            {
                PictureAlbum album = Document.PictureLibrary.AlbumManager.CurrentAlbum;
                if (album != null)
                {
                    Picture picture = album.GetMostSelected();
                    // GetMostSelected alone is not enough: the picture must also still be selected
                    // in the album, checked by its ID.
                    if (picture != null && album.IsPictureSelected(picture.ID))
                    {
                        button.PictureFileName = picture.Path;
                        button.Visible = true;
                        // Returning here skips the hide below, because every other path falls
                        // through to it.
                        return;
                    }
                }
                button.Visible = false;
            }
        }
        public override void UpdateButtonSetupView(int buttonID, List<PluginBase.IProperty> properties)
        {
            var button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (button != null)
            {
                // Setup mode shows the fixed type name rather than a picture path.
                button.FixedSetupViewText = Name;
                button.LockNormalText = true;
            }
        }
    }
}
