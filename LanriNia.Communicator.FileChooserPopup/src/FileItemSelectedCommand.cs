using System.Collections.Generic;
using LanriNia.Communicator.FileChooserPopup.Properties;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginUtilities.Displays;

namespace LanriNia.Communicator.FileChooserPopup
{
	internal class FileItemSelectedCommand : PluginCommandClass<FileChooserDocument>
	{
		internal FileItemSelectedCommand() : base(commandID, Resources.FileItemSelectedCommandName, Resources.FileItemSelectedCommandDescription, Resources.GroupName, Resources.Files)
		{
		}

		/// <summary>
		/// Only presses on a file item, file item icon or file item label button select an entry; any
		/// other pressed button leaves the index at -1 and does nothing.
		/// </summary>
		public override void Execute(List<IProperty> properties)
		{
			if (Document != null && Plugin.DisplayDocument != null)
			{
				DisplayButton button = Plugin.DisplayDocument.PressedButton;
				int buttonListIndex = -1;
				if (button != null)
				{
					if (button.ButtonType.ButtonTypeID == FileItemButtonType.buttonID || button.ButtonType.ButtonTypeID == FileItemIconButtonType.buttonID || button.ButtonType.ButtonTypeID == FileItemLabelButtonType.buttonID) buttonListIndex = button.ButtonType.ListIndex;
					if (buttonListIndex >= 0)
					{
                        FileItem file = Document.GetFileItemListEntry(buttonListIndex); //Not used for now
						// Selection is stored by list index, then all file item buttons are
						// redrawn so the highlight moves.
						Document.SetCurrentFileItem(buttonListIndex);
                        ButtonTypeHandler ButtonTypeHandler = Plugin.DisplayDocument.Application.Tools.ButtonTypeHandler;
                        ButtonTypeHandler.UpdateButtonsByType(FileItemButtonType.buttonID); //Needed to update selection
					}
				}
			}
		}

		internal const string commandID = "{AAF44F6F-5153-47E5-BB6E-30840985CDB0}";
	}
}
