/*
 * Adds a button-only settings command that opens the application's data folder configuration
 * dialog. Execute ignores its properties and only opens that dialog.
 */
using System.Collections.Generic;
using LanriNia.Communicator.CoreSettings.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Metrics;

using VSCommunicatorLib;

namespace LanriNia.Communicator.CoreSettings
{
    internal class OpenDataFoldersSettingsCommand : PluginCommandClass<CoreSettingsDocument>
    {
        public const string CommandID = "{9BF3D876-2831-4D1F-8D2D-C4EBBD38FB65}";

        public OpenDataFoldersSettingsCommand()
           : base(CommandID,
           Resources.OpenDataFoldersSettingsCommandName,
           Resources.OpenDataFoldersSettingsCommandDescription,
           Resources.MainGroup,
           Resources.SubSettings)
        {
            // Restricts the command to button use, like the other settings commands.
            ButtonOnlyCommand = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            Document.DisplayDocument.Application.Dialogs.ConfigureDataFolders();
        }
    }
}
