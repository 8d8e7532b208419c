/*
 * Declares the log-in-as command, passing its identifier and resource texts to
 * DeprecatedChatCommand, and publishes the string keys for its name, password, network and
 * use-settings properties.
 */
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Commands;
using LanriNia.Communicator.ChatPlugin.Engine;
using LanriNia.Communicator.PluginUtilities.Displays;
using LanriNia.Communicator.ChatPlugin.Properties;

namespace LanriNia.Communicator.ChatPlugin.Commands
{
	/// <summary>
	/// Command which logs in to IM service with a given name, password and network
	/// </summary>
	class LoggInAs : DeprecatedChatCommand
	{
        public new const string CommandID = "{0EB8BB96-AB31-4a25-88A7-CFBEC7E3BA99}";
        // Properties
        public const string LoggInNameProperty = "Name";
        /// <summary>
        /// These values are the property keys themselves; changing one changes the key seen by
        /// every user of the constant.
        /// </summary>
        public const string LoggInPassProperty = "Password";
        public const string NetworkIdProperty = "Network";
        public const string UseSettingsProperty = "UseSettings";

        public LoggInAs()
            : base(CommandID, Resources.LoggInAsCommandName,
            Resources.LoggInAsCommandDescription, Resources.MainGroupName, Resources.SubLogging)
		{
           
        }
    }
}
