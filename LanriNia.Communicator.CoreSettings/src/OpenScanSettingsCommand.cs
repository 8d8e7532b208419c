/*
 * Defines a plugin command that opens the host application's scan settings dialog, reached through
 * the owning document's display document.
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
    class OpenScanSettingsCommand : PluginCommandClass<CoreSettingsDocument>
    {
        public const string CommandID = "{5B4F3CCE-FC2F-475F-9412-447D5B819E29}";

        /// <summary>
        /// Registers under the fixed ID with a localized name and description in the main group's
        /// settings subgroup.
        /// </summary>
        public OpenScanSettingsCommand(): base (CommandID, Resources.OpenScanSettingsCommandName, Resources.OpenScanSettingsCommandDescription, Resources.MainGroup, Resources.SubSettings)
        {
            ButtonOnlyCommand = true;
        }

        public override void Execute(List<IProperty> properties)
        {            
            // No parameters are read; the dialog call is the whole action.
            Document.DisplayDocument.Application.Dialogs.ConfigureScanSettings();
        }
    }
}
