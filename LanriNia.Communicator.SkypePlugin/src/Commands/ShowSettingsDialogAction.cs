/*
 * Opens the plugin's configuration dialog when executed. The command has no setup dialog of its
 * own and ignores its properties.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.SkypePlugin.Properties;

namespace LanriNia.Communicator.SkypePlugin.Commands {
    public class ShowSettingsDialogAction : PluginCommandClass<SkypeDocument> {
        public const string CommandID = "{000B4DC9-1E81-4D68-AACA-C07CF6C99971}";

        public ShowSettingsDialogAction() 
            : base(CommandID,
                   Resources.ShowSettingsActionName,
                   Resources.ShowSettingsActionDesription,
                   Resources.MainGroupName,
                   Resources.GeneralCategory) {
            HasDialog = false;
        }

        /// <summary>
        /// The configuration dialog is the plugin's, not a command dialog, which is why HasDialog
        /// is false.
        /// </summary>
        public override void Execute(List<IProperty> properties) {
            Plugin.ShowConfigureDialog();
        }
    }
}
