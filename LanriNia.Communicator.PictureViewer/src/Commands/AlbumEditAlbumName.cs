/*
 * Prepares renaming of the current album by copying its name into the AlbumName variable, where
 * AcceptAlbumName later reads the edited text back and applies it.
 */
using System.Collections.Generic;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.PictureViewer.PluginVariables;
using LanriNia.Communicator.PictureViewer.Commands.Dialogs;
using System.Windows.Forms;


namespace LanriNia.Communicator.PictureViewer.Commands
{
	public class AlbumEditAlbumName : PluginCommandClass<PictureViewerDocument>
	{
		public const string CommandID = "{979C5B6B-BA11-4c98-9E2A-6954DB8AA045}";

		public AlbumEditAlbumName()
			:
			base(
				CommandID,
				Properties.Resources.CommandAlbumEditName,
				Properties.Resources.CommandAlbumEditNameDescription,
                Properties.Resources.PluginName,
				Properties.Resources.AlbumsSubGroup)
		{ }

		public override void Execute(List<IProperty> properties)
		{
			AlbumName name = (AlbumName)((PictureViewerPlugin)this.Plugin).GetVariableByID(AlbumName.VariableID);

			PictureAlbum album = Document.PictureLibrary.AlbumManager.CurrentAlbum;
			// Falls back to an empty string when no album is current, so the variable is always
			// overwritten and never keeps a name from an earlier edit.
			string text = "";
			if (album != null)
			{
				text = album.Name;
			}
			name.SetCurrentName(text, false);
		}
	}
}
