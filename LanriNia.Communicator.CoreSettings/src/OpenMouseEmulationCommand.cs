/*
 * Defines a plugin command that opens the host application's mouse emulation settings dialog,
 * reached through the owning document's display document.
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
    class OpenMouseEmulationCommand : PluginCommandClass<CoreSettingsDocument>
    {
        public const string CommandID = "{DD48F745-1E3B-4EFB-A9DA-629FE3B4133D}";

        /// <summary>
        /// The fixed ID, the localized name and description, and the main group's settings subgroup
        /// go to the base; the command is button-only.
        /// </summary>
        public OpenMouseEmulationCommand(): base (CommandID, Resources.OpenMouseEmulationCommandName, Resources.OpenMouseEmulationCommandDescription, Resources.MainGroup, Resources.SubSettings)
        {
            ButtonOnlyCommand = true;
        }

        public override void Execute(List<IProperty> properties)
        {            
            Document.DisplayDocument.Application.Dialogs.ConfigureMouseEmulation();
        }
    }
}
