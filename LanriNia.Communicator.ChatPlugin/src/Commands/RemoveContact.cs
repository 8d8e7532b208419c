/*
 * Declares the remove-contact command, public unlike several sibling commands, which registers
 * under the main group and the contacts subgroup through DeprecatedChatCommand.
 */
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Commands;
using LanriNia.Communicator.PluginUtilities.Displays;
using LanriNia.Communicator.ChatPlugin.Properties;

namespace LanriNia.Communicator.ChatPlugin.Commands
{
	/// <summary>
	/// Command which removes contact from IM service
	/// </summary>
	public class RemoveContact : DeprecatedChatCommand
	{
        /// <summary>
        /// Own GUID-formatted identifier; new hides any CommandID inherited from the base class.
        /// </summary>
        public new const string CommandID = "{890849A8-10CF-4771-9542-261D24632C7F}";
        public RemoveContact()
            : base(CommandID, Resources.RemoveContactCommandName,
            Resources.RemoveContactCommandDescription, Resources.MainGroupName, Resources.SubContacts)
		{
			
		}
    }
}
