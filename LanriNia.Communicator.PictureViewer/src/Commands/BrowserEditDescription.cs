/*
 * Loads the description of the browser's most selected picture into the BrowserPictureDescription
 * variable, the same variable AddDescription later reads and applies to the library.
 */
using System.Collections.Generic;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PictureViewer.PluginVariables;
using LanriNia.Communicator.PictureViewer.Commands.Dialogs;
using System.Windows;

namespace LanriNia.Communicator.PictureViewer.Commands
{
	public class BrowserEditDescription : PluginCommandClass<PictureViewerDocument>
	{
		public const string CommandID = "{9C268DB3-C639-47aa-B6CF-0CD1539F887B}";

		public BrowserEditDescription()
			:
			base(
				CommandID,
				Properties.Resources.CommandBrowserEditDescription,
				Properties.Resources.CommandBrowserEditDescriptionDescription,
                Properties.Resources.PluginName,
				Properties.Resources.PictureBrowserSelectedPicturesSubGroup)
		{ }


		public override void Execute(List<IProperty> properties)
		{
			BrowserPictureDescription desc = (BrowserPictureDescription)((PictureViewerPlugin)this.Plugin).GetVariableByID(BrowserPictureDescription.VariableID);

			string text = "";

			// The library's GetMostSelected result is cast to Picture; null means nothing is
			// selected.
			Picture pic = (Picture)Document.PictureLibrary.GetMostSelected();
			if (pic != null)
			{
				text = pic.Description;
			}

			// With nothing selected an empty string is written, so an older description never
			// lingers in the variable.
			desc.SetValue(text, true);
		}
	}
}
