/*
 * Button type that shows whether the IME is on. UpdateButton asks the document's IME handler for
 * the current state and sets the button label to the matching on or off resource text. In setup
 * view the button instead shows a fixed action name, with its normal text locked. New buttons of
 * this type get ImeOnOffAction as their default command.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.ImePlugin.Actions;
using LanriNia.Communicator.ImePlugin.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;

namespace LanriNia.Communicator.ImePlugin.ButtonTypes
{
	class IsImeOnButtonType : PluginButtonTypeClass<ImePlugin>
	{
		public static string ButtonTypeID
		{
			get { return "{403D9D08-D84D-4179-BCD2-B428BE0A1817}"; }
		}

		public IsImeOnButtonType()
			: base(ButtonTypeID, Resources.ImeOnOffButtonTypeName, Resources.ImeOnOffButtonTypeDescription,
				Resources.ImePluginName, Resources.SettingsSubGroupName)
		{
			DefaultCommands = new List<string>();
			DefaultCommands.Add(ImeOnOffAction.CommandID);
		}

		public override void UpdateButton(int buttonID, List<IProperty> properties)
		{
			// The button is looked up through Plugin.DisplayDocument here but through
			// Document.DisplayDocument in setup view; if the ID matches no button, nothing is
			// changed.
			var button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
			if (button != null)
			{
				var isImeOn = Document.ImeHandler.GetIsImeOn();
				if (isImeOn)
				{
					button.TextObject.Text = Resources.ImeOn;
				}
				else
				{
					button.TextObject.Text = Resources.ImeOff;
				}
			}
		}

		public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
		{
			var button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
			if (button != null)
			{
				button.FixedSetupViewText = Resources.ImeOnOffActionName;
				button.LockNormalText = true;
			}
		}
	}
}
