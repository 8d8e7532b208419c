/*
 * Removes the current album's selected pictures from that album, and does nothing when no album is
 * current.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PictureViewer.Properties;

namespace LanriNia.Communicator.PictureViewer.Commands
{
    public class RemoveAlbumPictures : PluginCommandClass<PictureViewerDocument>
    {
        public const string CommandID = "{E946B55C-67EF-4e34-A539-8A37CCB0822A}";

        public RemoveAlbumPictures()
            :base(CommandID, Resources.CommandRemoveSelectedAlbumPicturesName, Resources.CommandRemoveSelectedAlbumPicturesDescription,
                Resources.PluginName, Resources.SelectedAlbumSelectedPictureSubGroup)
        {
        }

        public override void Execute(List<IProperty> properties)
        {
            PictureAlbum album = Document.PictureLibrary.AlbumManager.CurrentAlbum;
            if (album != null)
            {
                // No display document is passed here, unlike the add and move commands.
                album.RemoveSelected();
            }
        }
    }
}
