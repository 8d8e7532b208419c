/*
 * Loads the description of the current album's most selected picture into the
 * AlbumPictureDescription variable for editing; AlbumSetDescription later writes the edited text
 * back to that picture.
 */
using System.Collections.Generic;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PictureViewer.PluginVariables;

namespace LanriNia.Communicator.PictureViewer.Commands
{
	public class AlbumEditDescription : PluginCommandClass<PictureViewerDocument>
	{
		public const string CommandID = "{0E437F94-ED89-4c96-AAE9-AA6E21FD39AA}";

		public AlbumEditDescription()
			:
			      base(
				CommandID,
				Properties.Resources.CommandAlbumsEditDescription,
				Properties.Resources.CommandAlbumsEditDescriptionDescription,
                Properties.Resources.PluginName,
				Properties.Resources.SelectedAlbumSelectedPictureSubGroup)
		{ }

		public override void Execute(List<IProperty> properties)
		{
			AlbumPictureDescription desc = (AlbumPictureDescription)((PictureViewerPlugin)this.Plugin).GetVariableByID(AlbumPictureDescription.VariableID);

			// Empty text is the fallback when there is no current album or no selected picture in
			// it, so the variable is overwritten in every case.
			string text = "";


			PictureAlbum album = Document.PictureLibrary.AlbumManager.CurrentAlbum;
			if (album != null)
			{
				Picture pic = album.GetMostSelected();
				if (pic != null)
				{
					text = pic.Description;
				}
			}

			desc.SetValue(text, true);
		}
	}
}
