/*
 * Declares the send-text-message command, registered under the main group and sending subgroup
 * through DeprecatedChatCommand.
 */
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Commands;
using LanriNia.Communicator.PluginUtilities.Displays;
using LanriNia.Communicator.ChatPlugin.Engine;
using LanriNia.Communicator.ChatPlugin.Properties;

namespace LanriNia.Communicator.ChatPlugin.Commands
{
	/// <summary>
	/// Command which sends text message to curretly selected contact on IM service
	/// </summary>
	class SendTextMessage : DeprecatedChatCommand
	{
        /// <summary>
        /// Internal rather than public, so only code in this assembly can read this identifier.
        /// </summary>
        new internal const string CommandID = "{988BC3E6-5399-43b0-B756-5146CED6ABFE}";
        
        /// <summary>
        /// Internal constructor: instances can only be created from inside this assembly.
        /// </summary>
        internal SendTextMessage()
            : base(CommandID, Resources.SendMessageCommandName,
            Resources.SendMessageCommandDescription, Resources.MainGroupName, Resources.SubSending)
		{
			
		}

		
	}
}
