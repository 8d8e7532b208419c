/*
 * Defines a button type that shows whether IME conversion is currently automatic, labelling the
 * button Auto when ImeHandler.GetIsConvertionAuto is true and None otherwise. Its default command
 * is SetConvertionStatusAction, which changes that same status. In the setup view, the button
 * shows the type's name as fixed text.
 */
using System.Collections.Generic;
using VSCommunicatorLib;
using LanriNia.Communicator.ImePlugin.Actions;
using LanriNia.Communicator.ImePlugin.Properties;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.ImePlugin.ButtonTypes
{
	internal class SelectedConvertionModeButtonType : PluginButtonTypeClass<global::LanriNia.Communicator.ImePlugin.ImePlugin>
	{
		public static string ButtonTypeID => "{EC5067F2-600A-45f9-BADC-B8F8884B2483}";

		public SelectedConvertionModeButtonType()
			: base(ButtonTypeID, Resources.ConvertionModeButtonTypeName, Resources.ConvertionModeButtonTypeDescription, Resources.ImePluginName, Resources.SettingsSubGroupName)
		{
			DefaultCommands = new List<string>();
			DefaultCommands.Add(SetConvertionStatusAction.CommandID);
		}

		public override void UpdateButton(int buttonID, List<IProperty> properties)
		{
			// The button is looked up through the plugin's display document, and nothing changes
			// when the ID matches no button.
			DisplayButton buttonFromID = base.Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
			if (buttonFromID != null)
			{
				if (base.Document.ImeHandler.GetIsConvertionAuto())
				{
					buttonFromID.TextObject.Text = Resources.Auto;
				}
				else
				{
					buttonFromID.TextObject.Text = Resources.None;
				}
			}
		}

		public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
		{
			DisplayButton buttonFromID = base.Document.DisplayDocument.Display.GetButtonFromID(buttonID);
			if (buttonFromID != null)
			{
				buttonFromID.FixedSetupViewText = Resources.ConvertionModeButtonTypeName;
				buttonFromID.LockNormalText = true;
			}
		}
	}
}
