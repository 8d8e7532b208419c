/*
 * Command that opens the plugin's configuration dialog when executed and ignores its property
 * list.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.PictureViewer.Commands.Dialogs;
using LanriNia.Communicator.PictureViewer.Properties;

namespace LanriNia.Communicator.PictureViewer.Commands
{
    class PictureViewerSettings : PluginCommandClass< PictureViewerDocument>
    {
        private const string commandID = "{13F867A2-6211-4D31-B1AB-A3004435BC20}";

        public PictureViewerSettings()
            : base(commandID, Resources.PictureViewerSettingsCommandName, Resources.PictureViewerSettingsCommandDescription, Resources.PluginName, Resources.SettingsSubGroup)
        {
            // Flags the command as button-only in the base class; Execute reads no stored
            // properties.
            this.ButtonOnlyCommand = true;
        }

        public override void Execute( List<IProperty> properties)
        {
            base.Plugin.ShowConfigureDialog();
        }
    }
}
