/*
 * Declares the command that scrolls the conversation history, registering it under the main group
 * and conversation subgroup through DeprecatedChatCommand.
 */
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Commands;
using LanriNia.Communicator.ChatPlugin.Properties;

namespace LanriNia.Communicator.ChatPlugin.Commands
{
	/// <summary>
	/// Command wchich scrolls down current conversation history
	/// </summary>
	class ScrollChatHistory : DeprecatedChatCommand
	{
        /// <summary>
        /// GUID-formatted identifier, hiding any inherited CommandID, passed unchanged to the base
        /// constructor.
        /// </summary>
        public  new const string CommandID = "{C399E664-F60E-48ef-A0F3-6B79109DCD32}";

        public ScrollChatHistory()
            : base(CommandID, Resources.ScrollMessagesCommandName,
            Resources.ScrollMessagesCommandDescription, Resources.MainGroupName, Resources.SubConversation)
		{
			
		}
    }
}
