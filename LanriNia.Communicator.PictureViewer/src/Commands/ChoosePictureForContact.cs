/*
 * Tells the other plugins that the browser's most selected picture was chosen for a contact,
 * sending them a list that holds that picture's path.
 */
using System.Collections.Generic;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.PictureViewer.Commands
{
	class ChoosePictureForContact : PluginCommandClass<PictureViewerDocument>
	{

		public const string CommandID = "{5DD09D89-B12E-48A2-A68D-CD8DB81385DA}";

		public ChoosePictureForContact()
			:
			base(
				CommandID,
				Properties.Resources.CommandChooseSelectedPictureForContactName,
				Properties.Resources.CommandChooseSelectedPictureForContactDescription,
				Properties.Resources.PluginName,
				Properties.Resources.ContactsSubGroup)
		{ 
		}

		public override void Execute(List<IProperty> properties)
		{
			// The list holds at most one path; when nothing is selected it stays empty and no
			// notification is sent.
			List<string> list = new List<string>();

			Picture pic = (Picture)Document.PictureLibrary.GetMostSelected();
			if (pic != null)
			{
				list.Add(pic.Path);

				Plugin.PluginHandler.NotifyOtherPlugins(
					PluginsNotifyConstants.PictureSelectedForContact,
					list);
			}
		}


	}
}
