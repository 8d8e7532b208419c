/*
 * Keeps every path label button showing the document's current directory path. The document's
 * OnUpdate triggers a refresh of all buttons of this type, and UpdateButton writes the path into
 * each button's text.
 */
using System.Collections.Generic;
using LanriNia.Communicator.FileChooserPopup.Properties;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.FileChooserPopup
{
	internal class PathLabelButtonType : PluginButtonTypeClass<FileChooserDocument>
	{
		internal PathLabelButtonType(FileChooserDocument document) : base(buttonID, Resources.PathLabelButtonTypeName, Resources.PathLabelButtonTypeDescription, Resources.GroupName, Resources.Files)
		{
			Document = document;
			Document.OnUpdate += Update;
		}

		private void Update()
		{
            Plugin.DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(buttonID);
		}

		public override void UpdateButton(int buttonID, List<IProperty> properties)
		{
			// Without a document or display the button is not touched and keeps its previous text.
			if (Document != null && Plugin.DisplayDocument != null)
			{
				DisplayDocument display = Plugin.DisplayDocument;
				DisplayButton button = display.Display.GetButtonFromID(buttonID);
				if (button != null) button.TextObject.Text = Document.GetCurrentDirectoryPath();
			}
		}

		public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
		{
			DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
			// In setup view the button shows a fixed description instead of a path.
			if (button != null) button.FixedSetupViewText = Resources.PathLabelButtonTypeSetupViewText;
		}

		internal const string buttonID = "{6953804A-3111-47CB-B897-9DE3BA144414}";
	}
}
