/*
 * Adds a button-only command that asks the application's dialogs to open the license manager when
 * run. The property list passed to Execute is not read.
 */
using System.Collections.Generic;
using LanriNia.Communicator.CoreSettings.Properties;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.CoreSettings
{
    internal class OpenLicenseManagerCommand : PluginCommandClass<CoreSettingsDocument>
    {
        public const string CommandID = "{B9608D90-C1E1-4F19-A391-CE322346A579}";

        public OpenLicenseManagerCommand()
            : base(CommandID, Resources.OpenLicenseManagerCommandName, Resources.OpenLicenseManagerCommandDescription, Resources.MainGroup, Resources.SubSettings)
        {
            ButtonOnlyCommand = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            Document.DisplayDocument.Application.Dialogs.OpenLicenseManager();
        }
    }
}
