/*
 * Defines a plugin command that opens the host application's startup user settings dialog, reached
 * through the owning document's display document.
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
    class OpenStartupUserCommand : PluginCommandClass<CoreSettingsDocument>
    {
        public const string CommandID = "{506135E2-669E-4E42-9E05-D6F8F76AA4EE}";

        /// <summary>
        /// Registers under the fixed ID with a localized name and description in the main group's
        /// settings subgroup.
        /// </summary>
        public OpenStartupUserCommand(): base (CommandID, Resources.OpenStartupUserCommandName, Resources.OpenStartupUserCommandDescription, Resources.MainGroup, Resources.SubSettings)
        {
            ButtonOnlyCommand = true;
        }

        public override void Execute(List<IProperty> properties)
        {            
            Document.DisplayDocument.Application.Dialogs.ConfigureStartupUser();
        }
    }
}
