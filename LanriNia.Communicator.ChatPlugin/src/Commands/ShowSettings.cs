/*
 * Declares the chat-settings command; unlike the other commands here it uses the plugin name, not
 * the main group name, as its group.
 */
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Commands;
using LanriNia.Communicator.PluginUtilities.Displays;
using LanriNia.Communicator.ChatPlugin.Properties;

namespace LanriNia.Communicator.ChatPlugin.Commands
{
	/// <summary>
	/// Command which shows chat settings
	/// </summary>
	class ShowSettings : DeprecatedChatCommand
	{
        /// <summary>
        /// GUID-formatted identifier, marked new to hide any inherited CommandID.
        /// </summary>
        public new const string CommandID = "{5C7C133C-74F0-45C8-A38C-06530FC72ECF}";

        public ShowSettings()
            : base(CommandID, Resources.ChatSettingsCommandName,
            Resources.ChatSettingsCommandDescription, Resources.ChatPluginName, Resources.SubSettings)
		{
			
		}
    }
}
