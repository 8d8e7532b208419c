/*
 * Adds a button-only settings command that opens the application's user management dialog. The
 * properties passed to Execute are not read.
 */
using System.Collections.Generic;
using LanriNia.Communicator.CoreSettings.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Metrics;

using VSCommunicatorLib;

namespace LanriNia.Communicator.CoreSettings
{
    internal class ManageUsersCommand : PluginCommandClass<CoreSettingsDocument>
    {
        public const string CommandID = "{8B1CC82F-2C35-474B-846F-30EBE8AA00AC}";

        public ManageUsersCommand()
           : base(CommandID,
           Resources.ManageUsersCommandName,
           Resources.ManageUsersCommandDescription,
           Resources.MainGroup,
           Resources.SubSettings)
        {
            // Restricts the command to button use, like the other settings commands.
            ButtonOnlyCommand = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            Document.DisplayDocument.Application.Dialogs.ConfigureManageUsers();
        }
    }
}
