/*
 * Defines a button-only plugin command registered under a fixed ID, with a localized picture
 * viewer settings name and description, in the main group's settings subgroup.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.CoreSettings.Properties;

namespace LanriNia.Communicator.CoreSettings
{
    [ComVisible(false)]
    class PictureViewerSettingsCommand : PluginCommandClass<CoreSettingsDocument>
    {
        public const string CommandID = "{0A04AC5F-6C44-4098-A5B6-0C20C43929A5}";

        /// <summary>
        /// The base receives the ID, the two localized strings and both grouping resources.
        /// </summary>
        public PictureViewerSettingsCommand(): base (CommandID, Resources.PictureViewerSettingsCommandName, Resources.PictureViewerSettingsCommandDescription, Resources.MainGroup, Resources.SubSettings)
        {
            ButtonOnlyCommand = true;
        }

        public override void Execute(List<IProperty> properties)
        {
        }
    }
}
