/*
 * Passes the text of the BrowserPictureDescription variable to the picture library's
 * AddDescription, then raises the description-changed event so description buttons such as
 * ViewerPictureDescription refresh. BrowserEditDescription fills that variable beforehand.
 */
using System.Collections.Generic;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PictureViewer.PluginVariables;

namespace LanriNia.Communicator.PictureViewer.Commands
{
	public class AddDescription : PluginCommandClass<PictureViewerDocument>
	{
		public const string CommandID = "{8396A71B-9D2A-46cb-A49D-43E844CFE0E5}";

		public AddDescription()
			:
			base(CommandID,
				Properties.Resources.CommandAddDescriptionName,
				Properties.Resources.CommandAddDescriptionDescription,
                Properties.Resources.PluginName,
				Properties.Resources.PictureBrowserSelectedPicturesSubGroup)
		{ 
		}
		
		public override void Execute(List<IProperty> properties)
		{
			BrowserPictureDescription desc = (BrowserPictureDescription)((PictureViewerPlugin)this.Plugin).GetVariableByID(BrowserPictureDescription.VariableID);
			string text = desc.GetValue(true);
			Document.PictureLibrary.AddDescription(text);
			// Raised after the library update, so listeners that read the picture's Description
			// see the new text.
			Document.FireOnDescriptionChanged();
		}
	}
}
