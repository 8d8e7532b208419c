/*
 * Opens the C-Series hardware options control panel for any feature request. If a rundll32 process
 * hosting the control panel file named in the registry is already running, its main window is
 * brought to the front. Otherwise the executable at the registry's link path is started.
 * Afterwards the Cx settings are stored through the CxApi singleton. Both paths are read from HKLM
 * through RegistryHelper, and the running process is found with a WMI query over Win32_Process.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Management;
using Microsoft.Win32;
using LanriNia.Communicator.DeviceAccess.CSeries;
using LanriNia.Communicator.DeviceAccess.Util;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.Utilities.Registry;

namespace LanriNia.Communicator.DeviceAccess.CSeries
{
    internal class CSeriesSettingsDialog : SettingsDialogBase
    {
        /// <summary>
        /// The CPL path value identifies an already running control panel, and the link path value
        /// is the program that gets launched.
        /// </summary>
        private const string RegistryKeyPath = @"SOFTWARE\Tobii\C-Series Hardware Options";
        private const string RegistryValueNameCplPath = "CSeriesHardwareOptionsCPLPath";
        private const string RegistryValueNameLinkPath = "CSeriesHardwareOptionsLinkPath";

        public CSeriesSettingsDialog()
            : base(false)
        {
        }

        /// <summary>
        /// The feature argument is not used, so the same hardware options open for every feature.
        /// Settings are stored whether or not anything was shown, because the result of
        /// ShowHardwareOptions is discarded.
        /// </summary>
        protected override void ShowDialogForFeatureAction(Feature feature, IntPtr parentWindow)
        {
            ShowHardwareOptions();
            // This takes CxApi.Instance directly rather than going through CSeriesManager.GetApi,
            // so the registry and connection-state checks are skipped.
            Tobii.Cx.Client.CxApi api = Tobii.Cx.Client.CxApi.Instance;
            if (api != null)
            {
                api.StoreAllSettings();
            }
        }

        /// <summary>
        /// Returns true whenever the process is found; the window handle is passed on without
        /// checking whether the foreground change succeeded.
        /// </summary>
        private static bool BringHardwareOptionsToFront(uint processId)
        {
            using (Process process = Process.GetProcessById((int)processId))
            {
                Utilities.Win32.User.SetForegroundWindow(process.MainWindowHandle);
            }
            
            return true;
        }

        /// <summary>
        /// A missing registry value and a path that is not on disk both give false with a warning;
        /// otherwise the result is that of Process.Start.
        /// </summary>
        private static bool StartHardwareOptionsProcess(string registryKeyPath, string registryValueNameLinkPath)
        {
            var executablePath = RegistryHelper.GetValueFromRegistry<string>(Registry.LocalMachine, registryKeyPath,
                                                                             registryValueNameLinkPath);

            if (string.IsNullOrEmpty(executablePath) || !File.Exists(executablePath))
            {
                Logger.Instance.Warning("C-Series hardware options executable was not found.");
                return false;
            }

            var process = new Process {StartInfo = {FileName = executablePath}};
            // Disposing the Process object only releases the local handle; the started program
            // keeps running.
            using (process)
            {
                return process.Start();
            }
        }

        /// <summary>
        /// The match uses the file name only: a path ending in Options.cpl becomes Options.cpl, and
        /// the first rundll32 command line containing that text is returned.
        /// </summary>
        private static ManagementObject GetHardwareOptionsObject(string hardwareOptionsPath)
        {
            using (var searcher = new ManagementObjectSearcher("select CommandLine, ProcessId from Win32_Process where Name='rundll32.exe'"))
            {
                foreach (ManagementObject process in searcher.Get())
                {
                    if (process["CommandLine"] != null)
                    {
                        var commandLine = (string) process["CommandLine"];
                        if (commandLine != null && commandLine.Contains(Path.GetFileName(hardwareOptionsPath)))
                        {
                            return process;
                        }
                    }
                    // Objects that do not match are disposed here; a matching one goes to the
                    // caller, which disposes it in a using block.
                    process.Dispose();
                }
            }

            return null;
        }

        private bool ShowHardwareOptions()
        {
            var hardwareOptionsPath = RegistryHelper.GetValueFromRegistry<string>(Registry.LocalMachine,
                                                                                  RegistryKeyPath, RegistryValueNameCplPath);


            if (string.IsNullOrEmpty(hardwareOptionsPath))
            {
                Logger.Instance.Warning("C-Series hardware options is not installed.");
                return false;
            }

            using (ManagementObject hardwareOptionsProcess = GetHardwareOptionsObject(hardwareOptionsPath))
            {
                if (hardwareOptionsProcess != null)
                {
                    // WMI reports ProcessId as an unsigned 32-bit value, so it is unboxed as uint
                    // and cast to int later.
                    var processId = (uint) hardwareOptionsProcess["ProcessId"];
                    return BringHardwareOptionsToFront(processId);
                }
            }
            
            // This is reached when the options are installed but no matching rundll32 process is
            // running.
            return StartHardwareOptionsProcess(RegistryKeyPath, RegistryValueNameLinkPath);
        }
    }
}
