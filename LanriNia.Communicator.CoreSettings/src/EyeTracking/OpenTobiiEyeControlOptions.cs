/*
 * Opens the eye control options program, whose path is read from a local-machine registry value.
 * The process name is the file name without its extension. If no process by that name is running,
 * the program is started with arguments from settings when the file exists; otherwise a message
 * shows the path that was missing. If the program is already running, a registered window message
 * is broadcast instead of starting a second copy. The message name depends on whether the process
 * name contains "TrayClient".
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using LanriNia.Communicator.CoreSettings.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;
using LanriNia.Communicator.Utilities.Registry;
using LanriNia.Communicator.Utilities.Win32;

namespace LanriNia.Communicator.CoreSettings.EyeTracking
{
    public class OpenTobiiEyeControlOptions : PluginCommandClass<CoreSettingsDocument>
    {
        public const string CommandID = @"{0750CF1F-3D48-4050-AA53-49C793CD8F9C}";

        public OpenTobiiEyeControlOptions() :
            base(CommandID,
                Resources.OpenTobiiEyeControlOptionsCommandName,
                Resources.OpenTobiiEyeControlOptionsCommandDescription,
                Resources.MainGroup,
                Resources.OpenExternalProgramSubGroupName)
        {
        }
        
        public override void Execute(List<IProperty> properties)
        {
            string optionSuitePath = RegistryHelper.GetValueFromRegistry<string>(
                Microsoft.Win32.Registry.LocalMachine,
                @"SOFTWARE\Tobii\Eye Control Suite",
                "EyeControlOptionsPath");
            // For example, a path ending in "Options.exe" gives "Options", the name that
            // GetProcessesByName matches.
            string optionsModuleName = Path.GetFileNameWithoutExtension(optionSuitePath);

            Process[] processArray = Process.GetProcessesByName(optionsModuleName);
            if (processArray.Length == 0)
            {
                // Checks that the registry path points to an existing file before starting it.
                if (File.Exists(optionSuitePath))
                {
                    Process p = new Process();
                    p.StartInfo.FileName = optionSuitePath;
                    // The start arguments come from application settings, not from the command's
                    // properties.
                    p.StartInfo.Arguments = Settings.Default.TobiiEyeControlOptionsShowParameter;

                    p.Start();
                }
                else
                {
                    CommunicatorMessageBox.Show(Resources.PluginName, string.Format(Resources.OpenTobiiEyeControlOptionsFileNotFound, optionSuitePath));
                }
            }
            else
            {
                int message = 0;
                // The process name decides which of the two settings entries supplies the
                // broadcast message name.
                if (optionsModuleName.Contains(@"TrayClient"))
                {
                    message = User.RegisterWindowMessage(Settings.Default.TobiiEyeControlOptionsShowSettingsBroadcastMessageV10);
                }
                else
                {
                    message = User.RegisterWindowMessage(Settings.Default.TobiiEyeControlOptionsShowSettingsBroadcastMessageV20);
                }
                int recipients = 8;
                // recipients is passed by reference because the Win32 call reads it as a flags
                // value and may update it.
                User.BroadcastSystemMessage(0, ref recipients, (int)message, 0, 0);
            }
        }

        public override string GetDetails(List<IProperty> properties)
        {
            return Resources.OpenTobiiEyeControlOptionsCommandDetails;
        }
    }
}
