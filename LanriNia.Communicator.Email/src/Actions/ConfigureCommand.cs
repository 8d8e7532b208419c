/*
 * Opens the plugin's configuration dialog. The command is marked as usable only from a button, and
 * it does no work of its own beyond handing control to the plugin.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using Microsoft.Win32;
using LanriNia.Communicator.Email.Engine;
using LanriNia.Communicator.Email.Properties;
using LanriNia.Communicator.Email.Forms;
using LanriNia.Communicator.Utilities;

namespace LanriNia.Communicator.Email.Actions
{
    internal class ConfigureCommand : PluginCommandClass<EmailDocument>
    {
        public const string CommandID = "{3476D33E-AE28-401b-BD9C-EF88A7361C34}";

        public ConfigureCommand() : base(ConfigureCommand.CommandID, Resources.ConfigureCommandName, Resources.ConfigureCommandDescription, Resources.CommandGroupName, Resources.GeneralCommandSubGroupName)
        {
            // Restricts the command to buttons, as opposed to the other ways the host can trigger
            // commands.
            this.ButtonOnlyCommand = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            this.Plugin.ShowConfigureDialog();
        }
    }
}
