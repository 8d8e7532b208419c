using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Sound.Properties;
using LanriNia.Communicator.Utilities.Win32;

namespace LanriNia.Communicator.Sound
{
    /// <summary>
    /// Command that can sow the windows audio mixer
    /// </summary>
    public class ShowWindowsAudioCommand : PluginCommandClass<SoundPlugin>
    {
        /// <summary>
        /// The constant command ID
        /// </summary>
        public const string CommandID = "{21433555-F7E5-40CD-85D9-AE1BA24BAEA1}";

        /// <summary>
        /// Default constructor
        /// </summary>
        public ShowWindowsAudioCommand()
            : base(CommandID, 
            SoundResources.ShowWinAudioCommandName, 
            SoundResources.ShowWinAudionDesription, 
            SoundResources.SoundPluginName, 
            SoundResources.SettingsSubgroup)
        {
            this.HasDialog = false;
        }

        /// <summary>
        /// Executes the command
        /// </summary>
        /// <param name="properties">The properties we need to run the command.</param>
        public override void Execute(List<IProperty> properties)
        {
            // This opens the Sound control panel through rundll32 with no owner window. The last
            // argument, 1, is the show-window command passed to ShellExecute.
            Shell.ShellExecute(
new IntPtr(0),
"open",
"Rundll32.exe",
"shell32.dll,Control_RunDLL mmsys.cpl",
"",
1); 
        }
    }
}
