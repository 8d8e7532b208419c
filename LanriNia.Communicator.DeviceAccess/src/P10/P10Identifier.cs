/*
 * Decides whether the machine is a P10 by requiring two signs: an expected product name in a
 * registry key under HKEY_LOCAL_MACHINE, and a running server process. Each failed check is logged
 * at debug level and the combined result at info level.
 */
using System;
using System.Diagnostics;
using System.Linq;
using Microsoft.Win32;

namespace LanriNia.Communicator.DeviceAccess.P10
{
    /// <summary>
    /// Class for identifying the P10 device
    /// </summary>
    internal class P10Identifier
    {
        private const string Key = "SOFTWARE\\Tobii\\TETServer\\ConnectedProduct\\";

        /// <summary>
        /// Method for identifying the P10 device
        /// </summary>
        /// <returns>True if the P10 device indetified</returns>
        internal static bool IdentifyDevice()
        {
            Util.Logger.Instance.Info("Identifying P10 hardware");
            // The && short-circuits, so the process list is only scanned when the registry check
            // passes.
            var identified = IsP10RegistryValuePresent() && IsTetServerProsessRunning();
            Util.Logger.Instance.Info("P10 hardware " + (identified ? " identified." : " not identified."));
            return identified;
        }

        private static bool IsTetServerProsessRunning()
        {
            // ProcessName carries no file extension, so the bare name is compared, ignoring case.
            var ret = Process.GetProcesses().Any(p => "TETServer".Equals(p.ProcessName, StringComparison.InvariantCultureIgnoreCase));
            if(!ret)
                Util.Logger.Instance.Debug("TETServer.exe process is not running.");
            return ret;
        }

        private static bool IsP10RegistryValuePresent()
        {
            using (var registryKey = Registry.LocalMachine.OpenSubKey(Key))
            {
                if (registryKey == null)
                {
                    Util.Logger.Instance.Debug("The TETServer registry key is not present.");
                    return false;
                }

                // A missing value is logged but causes no early return; it becomes null below and
                // fails the name comparison, so the result is still false.
                var productName = registryKey.GetValue("name");

                if (productName == null)
                {
                    Util.Logger.Instance.Debug("The 'name' Registry value is not present.");
                }
                var value = productName as string;

                // The comparison ignores case, and a value that is not a string becomes null
                // through the as cast and fails.
                if (!string.Equals("MyTobii P10", value, StringComparison.InvariantCultureIgnoreCase))
                {
                    Util.Logger.Instance.Debug("The 'name' Registry value is not 'MyTobii P10'.");
                    return false;
                }

                return true;
            }
        }
    }
}
