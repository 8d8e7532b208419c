/*
 * Defines a plugin command that opens the host application's import/export wizard through the
 * owning document's display document.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.CoreSettings.Properties;

namespace LanriNia.Communicator.CoreSettings
{
    [ComVisible(false)]
    class OpenImportExportDialogCommand : PluginCommandClass<CoreSettingsDocument>
    {
        public const string CommandID = "{4ED531D6-F393-428e-BD72-ADD1CADD7632}";

        /// <summary>
        /// Filed under the main group's general actions category instead of the settings subgroup,
        /// and flagged as button-only.
        /// </summary>
        public OpenImportExportDialogCommand(): base(CommandID, Resources.OpenImportExportDialogCommandName, Resources.OpenImportExportDialogCommandDescription, Resources.MainGroup, Resources.ActionsCategoryGeneral)
        {
            ButtonOnlyCommand = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            // Bumps the inherited run counter first, so a run counts even if opening the wizard
            // throws.
            ++ExecuteCount;
            Document.DisplayDocument.Application.Dialogs.ImportExportWizard();
        }
    }
}
