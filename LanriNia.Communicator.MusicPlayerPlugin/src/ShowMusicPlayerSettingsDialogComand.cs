/*
 * Registers a command, marked button-only, that opens the music player settings dialog for the
 * current document and waits until the user closes it.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.MusicPlayerPlugin.Properties;

namespace LanriNia.Communicator.MusicPlayerPlugin
{
    class ShowMusicPlayerSettingsDialogComand : PluginCommandClass<MusicPlayerDocument>
    {
        public static string CommandID { get { return "{FBAD0F7C-DA12-43a7-B2E7-D91EB71B3895}"; } }

        /// <summary>
        /// The group and subgroup resource texts decide where the command is listed among the other
        /// music player commands.
        /// </summary>
        public ShowMusicPlayerSettingsDialogComand()
            : base(ShowMusicPlayerSettingsDialogComand.CommandID, MusicPlayerResources.ShowMusicPlayerSettingsDialogCommandName,
                MusicPlayerResources.ShowMusicPlayerSettingsDialogCommandInfo,
                MusicPlayerResources.MusicPlayerCommandGroupName,
                MusicPlayerResources.SettingsSubGroupe)
        {
            ButtonOnlyCommand = true;    
        }

        /// <summary>
        /// The properties list is not used; each call builds a new dialog from the document.
        /// </summary>
        public override void Execute(List<IProperty> properties)
        {
            MusicPlayerSettingsDialog dlg = new MusicPlayerSettingsDialog(Document);
            // ShowDialog blocks until the dialog closes, and its result is ignored.
            dlg.ShowDialog();
        }
    }
}
