/*
 * Defines a button type that shows the IME's current input mode as text by mapping the integer
 * from ImeHandler.GetImputMode to a localized label. In the setup view, the button shows the
 * type's name as fixed text instead.
 */
using System.Collections.Generic;
using VSCommunicatorLib;
using LanriNia.Communicator.ImePlugin.Properties;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.ImePlugin.ButtonTypes
{
	internal class SelectedInputModeButtonType : PluginButtonTypeClass<global::LanriNia.Communicator.ImePlugin.ImePlugin>
	{
		public static string ButtonTypeID => "{D106E052-1800-4c4d-8A7C-DD8B1088E769}";

		public SelectedInputModeButtonType()
			: base(ButtonTypeID, Resources.InputModeButtonName, Resources.InputModeButtonDescription, Resources.ImePluginName, Resources.SettingsSubGroupName)
		{
		}

		public override void UpdateButton(int buttonID, List<IProperty> properties)
		{
			DisplayButton buttonFromID = base.Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
			if (buttonFromID != null)
			{
				int imputMode = base.Document.ImeHandler.GetImputMode();
				// Modes 0 to 4 map to hiragana, full-width katakana, full-width alphanumeric,
				// half-width katakana and half-width alphanumeric; any other value leaves the
				// button's previous text unchanged.
				switch (imputMode)
				{
				case 0:
					buttonFromID.TextObject.Text = Resources.Hiragana;
					break;
				case 1:
					buttonFromID.TextObject.Text = Resources.FullWidthKatakana;
					break;
				case 2:
					buttonFromID.TextObject.Text = Resources.FullWidthAlphanumeric;
					break;
				case 3:
					buttonFromID.TextObject.Text = Resources.HalfWidthKatakana;
					break;
				case 4:
					buttonFromID.TextObject.Text = Resources.HalfWidthAlphanumeric;
					break;
				}
			}
		}

		public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
		{
			// The setup view text does not depend on the current mode.
			DisplayButton buttonFromID = base.Document.DisplayDocument.Display.GetButtonFromID(buttonID);
			if (buttonFromID != null)
			{
				buttonFromID.FixedSetupViewText = Resources.InputModeButtonName;
				buttonFromID.LockNormalText = true;
			}
		}
	}
}
