/*
 * Defines a plugin command that opens the host application's dictionary configuration dialog,
 * reached through the owning document's display document, and takes no parameters.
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
    class OpenDictionarySettingsCommand : PluginCommandClass<CoreSettingsDocument>
    {
        public const string CommandID = "{A3086764-52F3-4E6B-B80B-C437B65F7734}";

        /// <summary>
        /// Registers under the fixed ID with localized text in the main group's settings subgroup,
        /// flagged as button-only.
        /// </summary>
        public OpenDictionarySettingsCommand(): base (CommandID, Resources.OpenDictionarySettingsCommandName, Resources.OpenDictionarySettingsCommandDescription, Resources.MainGroup, Resources.SubSettings)
        {
            ButtonOnlyCommand = true;
        }

        public override void Execute(List<IProperty> properties)
        {            
            // The properties list is ignored.
            Document.DisplayDocument.Application.Dialogs.ConfigureDictionaries();
        }
    }
}
