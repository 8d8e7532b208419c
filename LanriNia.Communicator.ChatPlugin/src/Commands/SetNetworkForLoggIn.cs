using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Commands;
using LanriNia.Communicator.PluginUtilities.Displays;
using LanriNia.Communicator.ChatPlugin.Properties;

namespace LanriNia.Communicator.ChatPlugin.Commands
{
    /// <summary>
	/// Command wchich sets selected network used for next logging action on IM service
	/// </summary>
	public class SetNetworkForLoggIn : DeprecatedChatCommand
	{
        /// <summary>
        /// The ID string identifies this command to the host, so keep it unchanged even though the
        /// command is retired.
        /// </summary>
        public new const string CommandID = "{F1FDB381-E67D-4f42-B0F4-E76FB2259DD1}";
        public SetNetworkForLoggIn()
            : base(CommandID, Resources.SetNetworkForLoggInCommandName, 
            Resources.SetNetworkForLoggInCommandDescription, Resources.MainGroupName, Resources.SubLogging)
		{
			
		}
    }
}
