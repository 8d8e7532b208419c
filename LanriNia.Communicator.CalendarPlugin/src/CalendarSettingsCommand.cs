/*
 * Adds a button-only command that opens the calendar settings dialog through the owning plugin.
 */
using System.Collections.Generic;
using LanriNia.Communicator.CalendarPlugin.Dialogs;
using LanriNia.Communicator.CalendarPlugin.Properties;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using LanriNia.Communicator.Utilities;

namespace LanriNia.Communicator.CalendarPlugin
{
	internal class CalendarSettingsCommand : PluginCommandClass<CalendarDocument>
	{
		public const string CommandID = "{DA1F5AAD-2013-480C-B6EC-0EFFE1ED9E66}";

		public CalendarSettingsCommand()
			: base(CommandID, Resources.CalendarSettingsCommandName,
			Resources.CalendarSettingsCommandDescription, Resources.PluginName, Resources.SettingsSubGroup)
		{
			// Execute ignores its properties and uses Plugin, which CalendarPlugin's constructor
			// assigns before the command can run.
			this.ButtonOnlyCommand = true;           
		}

		public override void Execute(List<IProperty> properties)
		{
			Plugin.ShowConfigureDialog();      
		}
	}
}
