/*
 * Removes the current album through the album manager. It passes no display document and does no
 * null check of its own, so what happens with no current album depends on RemoveCurrent.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PictureViewer.Properties;

namespace LanriNia.Communicator.PictureViewer.Commands
{
    public class RemoveActiveAlbum : PluginCommandClass<PictureViewerDocument>
    {
        public const string CommandID = "{BB99BE4E-0091-46d6-9323-7B9845134CF1}";

        public RemoveActiveAlbum()
            :base(CommandID, Resources.CommandRemoveSelectedAlbumName, Resources.CommandRemoveSelectedAlbumDescription,
                Resources.PluginName, Resources.SelectedAlbumSubGroup)
        {
        }

        public override void Execute(List<IProperty> properties)
        {
            Document.PictureLibrary.AlbumManager.RemoveCurrent();
        }
    }
}
