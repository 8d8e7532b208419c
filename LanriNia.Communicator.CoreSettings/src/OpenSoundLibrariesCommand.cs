/*
 * Defines a plugin command that opens the host application's sound libraries dialog through the
 * owning document's display document.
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
    class OpenSoundLibrariesCommand : PluginCommandClass<CoreSettingsDocument>
    {
        public const string CommandID = "{B8B6F93B-5E5D-461F-9FB3-90F3064884C5}";

        /// <summary>
        /// Registers under the fixed ID with localized text in the main group's settings subgroup,
        /// flagged as button-only.
        /// </summary>
        public OpenSoundLibrariesCommand(): base (CommandID, Resources.OpenSoundLibrariesCommandName, Resources.OpenSoundLibrariesCommandDescription, Resources.MainGroup, Resources.SubSettings)
        {
            ButtonOnlyCommand = true;
        }

        public override void Execute(List<IProperty> properties)
        {            
            // The properties list is not consulted.
            Document.DisplayDocument.Application.Dialogs.SoundLibraries();
        }
    }
}
