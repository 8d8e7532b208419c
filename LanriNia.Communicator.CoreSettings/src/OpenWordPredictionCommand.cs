/*
 * Defines a plugin command that opens the host application's word prediction settings dialog
 * through the owning document's display document; it takes no parameters.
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
    class OpenWordPredictionCommand : PluginCommandClass<CoreSettingsDocument>
    {
        public const string CommandID = "{862FD41D-5606-4B21-8C62-2F0ADE2CCA94}";

        /// <summary>
        /// Registers under the fixed ID with localized text in the main group's settings subgroup,
        /// flagged button-only.
        /// </summary>
        public OpenWordPredictionCommand(): base (CommandID, Resources.OpenWordPredictionCommandName, Resources.OpenWordPredictionCommandDescription, Resources.MainGroup, Resources.SubSettings)
        {
            ButtonOnlyCommand = true;
        }

        public override void Execute(List<IProperty> properties)
        {            
            Document.DisplayDocument.Application.Dialogs.ConfigureWordPrediction();
        }
    }
}
