/*
 * Commits the text held in the AlbumName plugin variable, either as the name of a new album or as
 * the new name of the current album, depending on the variable's CreatingNewAlbum flag.
 * AlbumEditAlbumName loads the current name into that variable beforehand.
 */
using System.Collections.Generic;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PictureViewer.PluginVariables;

namespace LanriNia.Communicator.PictureViewer.Commands
{
	public class AcceptAlbumName : PluginCommandClass<PictureViewerDocument>
	{
		public const string CommandID = "{F4A6F8DD-0EB6-4e19-906A-EC8B7A5C1ABB}";

		public AcceptAlbumName()
			:
			base(
				CommandID,
				Properties.Resources.CommandAcceptAlbumNameName,
				Properties.Resources.CommandAcceptAlbumNameDescription,
                Properties.Resources.PluginName,
				Properties.Resources.AlbumsSubGroup)
		{ }

		public override void Execute(List<IProperty> properties)
		{
			AlbumName name = (AlbumName)((PictureViewerPlugin)this.Plugin).GetVariableByID(AlbumName.VariableID);
			string text = name.GetValue(true);

			if (name.CreatingNewAlbum == true)
			{
				// An empty name cancels album creation with no message; the rename branch below
				// has no such check and accepts an empty string.
				if (text == "")
				{
					return;
				}

				Document.PictureLibrary.AlbumManager.CreateNewAlbum(text, Plugin.DisplayDocument);
			}
			else
			{
				PictureAlbum album = Document.PictureLibrary.AlbumManager.CurrentAlbum;
				// Without a current album the rename does nothing.
				if (album != null)
				{
					album.Name = text;
				}
			}
		}
	}
}
