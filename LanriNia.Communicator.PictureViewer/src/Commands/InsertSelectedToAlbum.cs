/*
 * Adds the pictures last selected in the library to the current album in a single call. With
 * nothing selected it returns silently. With items selected but no current album, it tells the
 * user in a message box.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PictureViewer.Properties;
using LanriNia.Communicator.PluginUtilities.Displays;

namespace LanriNia.Communicator.PictureViewer.Commands
{
    public class InsertSelectedToAlbum : PluginCommandClass<PictureViewerDocument>
    {
        public const string CommandID = "{C1523E67-827B-453c-AF2F-7F8782F63EDA}";

        public InsertSelectedToAlbum()
            :base(CommandID, Resources.CommandAddSelectedPicturesName, Resources.CommandAddSelectedPicturesDescription,
                Resources.PluginName, Resources.PictureBrowserSelectedPicturesSubGroup)
        {
        }

        public override void Execute(List<IProperty> properties)
        {
            if (Document.PictureLibrary.LastSelectedItems.Count == 0)
            {
                return;
            }

            PictureAlbum album = Document.PictureLibrary.AlbumManager.CurrentAlbum;
            if (album == null)
            {
                CommunicatorMessageBox.Show(Resources.PluginName, Resources.MessageNoAlbumSelected);
                return;
            }

            // Each selected item is cast to Picture, so a non-picture item throws
            // InvalidCastException before anything reaches the album.
            List<Picture> pictures = new List<Picture>();

            foreach (Item item in Document.PictureLibrary.LastSelectedItems)
            {
                pictures.Add((Picture) item);
            }

            // The whole batch is handed over at once, along with the plugin's display document.
            album.Add(pictures, Plugin.DisplayDocument);
        }
    }
}
