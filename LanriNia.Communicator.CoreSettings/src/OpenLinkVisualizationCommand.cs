/*
 * Defines a plugin command that opens the host application's link visualization settings dialog
 * through the owning document's display document; it carries no parameters.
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
    class OpenLinkVisualizationCommand : PluginCommandClass<CoreSettingsDocument>
    {
        public const string CommandID = "{6274B5BF-BFC8-4D7D-A464-DFA785D74B2F}";

        /// <summary>
        /// Registers under the fixed ID with a localized name and description in the main group's
        /// settings subgroup.
        /// </summary>
        public OpenLinkVisualizationCommand(): base (CommandID, Resources.OpenLinkVisualizationCommandName, Resources.OpenLinkVisualizationCommandDescription, Resources.MainGroup, Resources.SubSettings)
        {
            ButtonOnlyCommand = true;
        }

        public override void Execute(List<IProperty> properties)
        {            
            Document.DisplayDocument.Application.Dialogs.ConfigureLinkVisualization();
        }
    }
}
