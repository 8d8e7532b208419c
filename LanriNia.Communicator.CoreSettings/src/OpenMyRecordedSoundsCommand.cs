/*
 * Defines a plugin command that opens the host application's recorded-sounds dialog through the
 * owning document's display document, ignoring any passed properties.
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
    class OpenMyRecordedSoundsCommand : PluginCommandClass<CoreSettingsDocument>
    {
        public const string CommandID = "{4584D599-2E8B-4595-970E-5F4D33A1FF8C}";

        /// <summary>
        /// Registers under the fixed ID with localized text in the main group's settings subgroup
        /// and is flagged button-only.
        /// </summary>
        public OpenMyRecordedSoundsCommand(): base (CommandID, Resources.OpenMyRecordedSoundsCommandName, Resources.OpenMyRecordedSoundsCommandDescription, Resources.MainGroup, Resources.SubSettings)
        {
            ButtonOnlyCommand = true;
        }

        public override void Execute(List<IProperty> properties)
        {            
            Document.DisplayDocument.Application.Dialogs.OpenMyRecordedSounds();
        }
    }
}
