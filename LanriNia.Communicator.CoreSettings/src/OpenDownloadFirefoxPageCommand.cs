/*
 * Adds a button-only command that asks the application's dialogs to open the Firefox download page
 * when run. The property list passed to Execute is not read.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using LanriNia.Communicator.CoreSettings.Properties;

namespace LanriNia.Communicator.CoreSettings
{
    internal class OpenDownloadFirefoxPageCommand : PluginCommandClass<CoreSettingsDocument>
    {
        public const string CommandID = "{CA65C875-DEAA-49BC-823C-C5C4B7570975}";

        public OpenDownloadFirefoxPageCommand()
            : base(CommandID, Resources.OpenDownloadFirefoxCommandName, Resources.OpenDownloadFirefoxCommandDescription, Resources.MainGroup, Resources.SubSettings)
        {
            ButtonOnlyCommand = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            Document.DisplayDocument.Application.Dialogs.OpenDownloadFirefoxPage();
        }
    }
}
