/*
 * Defines a plugin command that opens the host application's picture library settings dialog,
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
    class PictureLibrarySettingsCommand : PluginCommandClass<CoreSettingsDocument>
    {
        public const string CommandID = "{7CB11100-5AFA-4A89-974D-96FDCAE4ACAE}";

        /// <summary>
        /// Registers under the fixed ID with a localized name and description in the main group's
        /// settings subgroup.
        /// </summary>
        public PictureLibrarySettingsCommand(): base (CommandID, Resources.PictureLibrarySettingsCommandName, Resources.PictureLibrarySettingsCommandDescription, Resources.MainGroup, Resources.SubSettings)
        {
            ButtonOnlyCommand = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            // The properties argument is not read.
            Document.DisplayDocument.Application.Dialogs.ConfigurePictureLibrarySettings();
        }
    }
}
