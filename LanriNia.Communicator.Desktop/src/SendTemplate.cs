/*
 * Defines a button template holding one press-key command whose Method property is the string "1".
 * Its name, description and group come from the desktop resources.
 */
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Desktop.Properties;

namespace LanriNia.Communicator.Desktop
{
	[PluginButtonTemplateDescription]
	internal class SendTemplate: PluginButtonTemplate
	{			
		/// <summary>
		/// Constructor
		/// </summary>
		internal SendTemplate(): base(DesktopResources.SendTemplateName,
			DesktopResources.SendTemplateDescription, DesktopResources.SubWrite)
		{			
			ScriptCommand PressKeyCmd = new ScriptCommand();
			PressKeyCmd.ID = PressKeyCommand.CommandID;
			PressKeyCmd.CommandProperties.Add(new PropertyClass("Method", 1.ToString()));
			this.Commands.Add(PressKeyCmd);
		}
	}
}
