/*
 * Declares the settings-toggle command, the only command here built directly on PluginCommandClass
 * over IChatDocument instead of DeprecatedChatCommand.
 */
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Commands;
using LanriNia.Communicator.PluginUtilities.Displays;
using LanriNia.Communicator.ChatPlugin.Properties;

namespace LanriNia.Communicator.ChatPlugin.Commands
{
    /// <summary>
    /// Command which toggles one of chat settings for its state
    /// </summary>
	public class ToggleCheckBox : PluginCommandClass<IChatDocument>
    {
        /// <summary>
        /// Own GUID-formatted identifier, marked new so it hides any CommandID that
        /// PluginCommandClass exposes.
        /// </summary>
        public new const string CommandID = "{9194A363-B275-4996-B366-311A121B1964}";
        public ToggleCheckBox() : base(CommandID, Resources.ToggleCheckBoxCommandName,
            Resources.ToggleCheckBoxComandDescription, Resources.MainGroupName, Resources.SubSettings)
		{

		}
    }
}
