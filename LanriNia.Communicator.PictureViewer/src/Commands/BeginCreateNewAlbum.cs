/*
 * Starts creating an album by giving the plugin's album-name variable a new name from the album
 * manager. The variable is fetched by ID and cast to AlbumName, and the plugin is cast to
 * PictureViewerPlugin. Either cast throws InvalidCastException if the object is of another type.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using System.Windows.Forms;
using LanriNia.Communicator.PictureViewer.PluginVariables;
using LanriNia.Communicator.PictureViewer.Properties;


namespace LanriNia.Communicator.PictureViewer.Commands
{
    public class BeginCreateNewAlbum : PluginCommandClass<PictureViewerDocument>
    {
        public const string CommandID = "{52AC24C3-2ACE-466f-9964-479C6E5718A3}";

        public BeginCreateNewAlbum()
            :base(CommandID, Resources.CommandCreateNewAlbumName, Resources.CommandCreateNewAlbumDescription,
                Resources.PluginName, Resources.AlbumsSubGroup)
        {
        }

        public override void Execute(List<IProperty> properties)
        {
            AlbumName name = (AlbumName) ((PictureViewerPlugin)Plugin).GetVariableByID("{E51F2F04-3020-431f-BBB5-59B42BE4B5B4}");
            name.SetCurrentName(Document.PictureLibrary.AlbumManager.GetNewAlbumName(), true);
        }
    }
}
