/*
 * Executing the command reads AlbumManager.CurrentAlbum from the document's picture library and
 * calls SetViewer on it. The command does nothing when no album is current and ignores its
 * property list.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.PictureViewer.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.PictureViewer.Commands.Dialogs;
using VSCommunicatorLib;

namespace LanriNia.Communicator.PictureViewer.Commands
{
    public class SetViewerFromAlbum : PluginCommandClass< PictureViewerDocument>
    {
        public const string CommandID = "{4B64FCBC-210E-45ef-8F5B-D3A7349DA188}";

        public SetViewerFromAlbum()
            : base(CommandID, Resources.CommandSetViewerFromAlbum, Resources.CommandSetViewerFromAlbumDescription,
                    Resources.PluginName, Resources.SelectedAlbumSubGroup)
        {
        }

        public override void Execute(List<LanriNia.Communicator.PluginBase.IProperty> properties)
        {
            PictureAlbum album = base.Document.PictureLibrary.AlbumManager.CurrentAlbum;

            if (album != null)
            {
                album.SetViewer();
            }
        }
    }
}
