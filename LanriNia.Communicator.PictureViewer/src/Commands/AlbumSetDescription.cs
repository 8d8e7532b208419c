/*
 * Writes the text of the AlbumPictureDescription variable back to the current album's most
 * selected picture and raises the description-changed event, completing the edit that
 * AlbumEditDescription starts.
 */
using System.Collections.Generic;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PictureViewer.PluginVariables;

namespace LanriNia.Communicator.PictureViewer.Commands
{
	public class AlbumSetDescription : PluginCommandClass<PictureViewerDocument>
	{
		public const string CommandID = "{EC192CEE-28C2-4201-9A1F-0DFBD42F42DC}";

		public AlbumSetDescription()
			:
			base(
				CommandID,
                Properties.Resources.CommandAlbumSetDescription,
                Properties.Resources.CommandAlbumSetDescriptionDescription,
                Properties.Resources.PluginName,
				Properties.Resources.SelectedAlbumSelectedPictureSubGroup)
		{ }

		public override void Execute(List<IProperty> properties)
		{
			PictureAlbum album = Document.PictureLibrary.AlbumManager.CurrentAlbum;
			if (album != null)
			{
				Picture pic = album.GetMostSelected();
				// With no album or no selected picture, the variable is not read and no event is
				// raised.
				if (pic != null)
				{
					AlbumPictureDescription desc = (AlbumPictureDescription)((PictureViewerPlugin)this.Plugin).GetVariableByID(AlbumPictureDescription.VariableID);
					string text = desc.GetValue(true);

					pic.Description = text;
					// Lets description buttons such as ViewerPictureDescription refresh to the new
					// text.
					Document.FireOnDescriptionChanged();
				}
			}
		}
	}
}
