/*
 * Declares the log-out command by passing its identifier, resource name and description, main
 * group and logging subgroup to DeprecatedChatCommand.
 */
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Commands;
using LanriNia.Communicator.PluginUtilities.Displays;
using LanriNia.Communicator.ChatPlugin.Properties;

namespace LanriNia.Communicator.ChatPlugin.Commands
{
	/// <summary>
	/// Command which logs out from IM service
	/// </summary>
	class LoggOut : DeprecatedChatCommand
	{
        /// <summary>
        /// Marked new, so this command's own GUID-formatted value hides any inherited CommandID.
        /// </summary>
        public new const string CommandID = "{37C4906C-2BAC-444a-9FB8-FBAE3172727C}";
       
        public LoggOut()
            : base(CommandID, Resources.LoggOutCommandName,
            Resources.LoggOutCommandDescription, Resources.MainGroupName , Resources.SubLogging)
		{
			
		}
    }
}
