/*
 * Declares the network-scrolling command; although it scrolls, it registers under the logging
 * subgroup beside the log-in commands, through DeprecatedChatCommand.
 */
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Commands;
using LanriNia.Communicator.ChatPlugin.Properties;

namespace LanriNia.Communicator.ChatPlugin.Commands
{
	/// <summary>
	/// Command wchich scrolls throgh public networks on IM service
	/// </summary>
	public class ScrollNetwork : DeprecatedChatCommand
	{
        /// <summary>
        /// This command's GUID-formatted identifier, marked new to hide any CommandID of the base
        /// class.
        /// </summary>
        public new const string CommandID = "{3DE40CB8-786E-44ea-A335-21126FC08B06}";
        public ScrollNetwork() : base(
            CommandID, Resources.ScrollNetworkCommandName,
            Resources.ScrollNetworkCommandDescription,
            Resources.MainGroupName, Resources.SubLogging)
		{

		}
    }
}
