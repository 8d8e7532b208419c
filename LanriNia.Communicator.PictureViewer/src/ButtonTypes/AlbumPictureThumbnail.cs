/*
 * A list button type that draws thumbnails of the current album's pictures: the button at list
 * position i draws the picture at UI index i of that album. It is hidden when there is no current
 * album or no picture at that position. Lookup and selection work as in the picture label type,
 * and any album change refreshes every button of this type.
 */
using System.Collections.Generic;

using LanriNia.Communicator.PictureViewer.Properties;

using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.PictureViewer.ButtonTypes
{
    public class AlbumPictureThumbnail : ResetableMultiselectableList
    {

        public const string ButtonTypeID = "{6D21B7E5-FC7F-4f88-8BC3-B3957F718CF5}";
       

        public AlbumPictureThumbnail(PictureViewerDocument document)
            : base(ButtonTypeID,
                Resources.ButtonTypeAlbumPictureName,
                Resources.ButtonTypeAlbumPictureDescription,
                Resources.PluginName,
                Resources.SelectedAlbumPicturesSubGroup)
        {
            IsList = true;
            Document = document;
            DefaultCommands = new List<string>();
            DefaultCommands.Add("{0A52E616-0272-4613-ABC2-290C55849757}");
            Document.PictureLibrary.AlbumManager.OnAlbumChanged += AlbumManager_OnAlbumChanged;
        }

        /// <summary>
        /// Skipped until the plugin and its display document are set, because the refresh goes
        /// through the display document.
        /// </summary>
        private void AlbumManager_OnAlbumChanged(object sender, System.EventArgs e)
        {
            if (Plugin == null || Plugin.DisplayDocument == null)
            {
                return;
            }
            IButtonTypeHandler bthandler = Plugin.DisplayDocument.Application.Tools.ButtonTypeHandler;
            bthandler.UpdateButtonsByType(ButtonTypeID);
        }

        protected override void UpdateButtonAfterSelection(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                PictureAlbum album = Document.PictureLibrary.AlbumManager.CurrentAlbum;
                if (album != null)
                {
                    Picture selectedPicture = album.GetAtUi(button.ButtonType.ListIndex, Plugin.DisplayDocument);
                    if (selectedPicture != null)
                    {
                        button.Visible = true;
                        // The thumbnail is drawn into the button through the display document, in
                        // thumbnail drawing mode.
                        selectedPicture.Thumbnail.Draw(Plugin.DisplayDocument, button, false, DrawingType.AsThumbnail);
                        return;
                    }
                }
                button.Visible = false;
            }
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                // The setup text uses the resource name rather than Name; for example, ListIndex 1
                // gives that name followed by " 2".
                button.FixedSetupViewText = Resources.ButtonTypeAlbumPictureName + " " + (button.ButtonType.ListIndex + 1).ToString();
                button.LockNormalText = true;
            }
        }

        protected override bool IsSelected(int index)
        {
            PictureAlbum album = Document.PictureLibrary.AlbumManager.CurrentAlbum;
            if (album != null)
            {
                Picture picture = album.GetAtUi(index, Document.DisplayDocument);
                // Selected when the album reports the picture at this position as selected by its
                // ID; with no current album, nothing is selected.
                if (picture != null && album.IsPictureSelected(picture.ID))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
