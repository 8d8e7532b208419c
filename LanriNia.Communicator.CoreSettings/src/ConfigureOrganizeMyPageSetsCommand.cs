/*
 * Defines a plugin command that, when run, asks the host application's dialog service to open the
 * organize-my-page-sets configuration dialog, reaching it through the owning document's display
 * document.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.CoreSettings.Properties;

using VSCommunicatorLib;

namespace LanriNia.Communicator.CoreSettings
{
    [ComVisible(false)]
    class ConfigureOrganizeMyPageSetsCommand : PluginCommandClass<CoreSettingsDocument>
    {
        public const string CommandID = "{865C386C-E182-4119-B148-1AAD5172C348}";

        /// <summary>
        /// Registers under the fixed ID with a localized name and description, grouped in the main
        /// group's settings subgroup, and flags the command as button-only.
        /// </summary>
        public ConfigureOrganizeMyPageSetsCommand(): base (CommandID, Resources.OrganizeMyPageSetsCommandName, Resources.OrganizeMyPageSetsCommandDescription, Resources.MainGroup, Resources.SubSettings)
        {
            ButtonOnlyCommand = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            Document.DisplayDocument.Application.Dialogs.ConfigureOrganizeMyPageSets();
        }
    }
}
