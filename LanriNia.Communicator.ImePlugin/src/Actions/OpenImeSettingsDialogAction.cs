/*
 * Command that, when executed, asks the plugin document's IME handler to open the IME settings
 * dialog; the property list it receives is not read.
 */
using LanriNia.Communicator.ImePlugin.Properties;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.ImePlugin.Actions
{
	class OpenImeSettingsDialogAction : PluginCommandClass<ImePlugin>
	{
		public static string CommandID
		{
			get { return "{55B7F921-6844-4d73-AF5B-FA90FB3AA33C}"; }
		}

		public OpenImeSettingsDialogAction()
			: base(CommandID, Resources.OpenImeSettingsDialogActionName, Resources.OpenImeSettingsDialogActionDescription,
				Resources.ImePluginName, Resources.SettingsSubGroupName)
		{
		}

		public override void Execute(System.Collections.Generic.List<IProperty> properties)
		{
			Document.ImeHandler.OpenImeSettingsDialog();
		}
	}
}
