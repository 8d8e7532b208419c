/*
 * Declares the contact-list scrolling command; it shares the contacts subgroup with RemoveContact
 * and passes all registration data to DeprecatedChatCommand.
 */
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Commands;
using LanriNia.Communicator.ChatPlugin.Properties;

namespace LanriNia.Communicator.ChatPlugin.Commands
{
	/// <summary>
	/// Command wchich scrolls down contact list on IM service
	/// </summary>
	class ScrollContacts : DeprecatedChatCommand
	{
        /// <summary>
        /// Marked new so this command's own GUID-formatted identifier hides any base CommandID.
        /// </summary>
        public new const string CommandID = "{C05E46E8-C959-4797-A703-983521BA94DB}";
        public ScrollContacts()
            : base(CommandID, Resources.ScrollContactsCommandName,
            Resources.ScrollContactsCommandDescription, Resources.MainGroupName, Resources.SubContacts)
		{
			
		}
    }
}
