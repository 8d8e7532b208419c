/*
 * Registers the log-in chat command: the constructor hands its fixed identifier, resource name and
 * description, main group and logging subgroup to DeprecatedChatCommand.
 */
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Commands;
using LanriNia.Communicator.PluginUtilities.Displays;
using LanriNia.Communicator.ChatPlugin.Properties;
using LanriNia.Communicator.ChatPlugin.Engine;

namespace LanriNia.Communicator.ChatPlugin.Commands
{
	/// <summary>
	/// Command which logs in to IM service
	/// </summary>
	class LoggIn : DeprecatedChatCommand
	{
        /// <summary>
        /// GUID-formatted identifier, marked new so it hides any inherited CommandID and this class
        /// exposes its own value.
        /// </summary>
        public new const string CommandID = "{D5F22E99-2643-4965-B8AD-D77A64413BED}";
        public LoggIn() : base(CommandID, Resources.LoggInCommandName,
            Resources.LoggInCommandDescription, Resources.MainGroupName, Resources.SubLogging)
		{
			
		}
    }
}
