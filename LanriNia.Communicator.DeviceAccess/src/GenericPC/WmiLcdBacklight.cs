/*
 * Controls panel brightness through WMI classes in the root\wmi namespace. Create checks the
 * Windows version and reads the supported levels from the first brightness instance. It then
 * builds a LevelConverter that uses those levels as both percentages and native values, so
 * stepping moves between listed levels. The constructor installs a brightness event watcher whose
 * events are raised as LevelChanged through InvokeHelper, and Dispose stops it. Level is never
 * cached: each read and write queries WMI again, and a failed read falls back to 100.
 */
using System;
using System.Globalization;
using System.Linq;
using LanriNia.Communicator.DeviceAccess.Util;
using System.Management;
using LanriNia.Communicator.Utilities.DotNet;
using LanriNia.Communicator.Utilities.WindowsVersion;

namespace LanriNia.Communicator.DeviceAccess.GenericPC
{
    internal class WmiLcdBacklight : ILcdBacklight
    {
        private const string WmiScope = @"\\.\root\wmi";
        private readonly LevelConverter<int> _converter;
        private readonly ManagementEventWatcher _watcher;

        /// <summary>
        /// Without a watcher the controller still sets and reads brightness, but LevelChanged is
        /// never raised.
        /// </summary>
        private WmiLcdBacklight(LevelConverter<int> converter)
        {
            _converter = converter;
            _watcher = GetEventWatcher();

            if (_watcher != null)
            {
                // The watcher raises EventArrived on its own thread, so LevelChanged is fired
                // through InvokeHelper.InvokeIfRequired rather than directly from that callback.
                _watcher.EventArrived += (s, e) => InvokeHelper.InvokeIfRequired(() => EventHelper.Fire(LevelChanged, this, EventArgs.Empty));
                _watcher.Start();
            }
            else
            {
                Util.Logger.Instance.Warning("Unable to install WMI backlight level event watcher.");
            }

            Util.Logger.Instance.Debug("Created Wmi Backlight Controller");
        }

        public event EventHandler LevelChanged;

        public int Level
        {
            get { return GetScreenBrightness(); }
            set { SetScreenBrightness(value); }
        }

        /// <summary>
        /// Reads the current level from WMI, then sets the next listed level above it, and at the
        /// top the level stays. A current value not in the list, such as the fallback 100 when 100
        /// is not listed, moves to the lowest level because the lookup index -1 plus one is 0.
        /// </summary>
        public void IncreaseLevel()
        {
            Level = _converter.IncreaseLevel(Level);
        }

        /// <summary>
        /// At the bottom the level stays, and an unlisted current value also lands on the lowest
        /// level after -2 is clamped to 0.
        /// </summary>
        public void DecreaseLevel()
        {
            Level = _converter.DecreaseLevel(Level);
        }

        /// <summary>
        /// Stops the watcher before disposing it, so no further brightness events are delivered.
        /// </summary>
        public void Dispose()
        {
            if (_watcher != null)
            {
                _watcher.Stop();
                _watcher.Dispose();
            }
        }

        /// <summary>
        /// Returns null on Windows older than Vista, when no brightness instance exists, or on a
        /// ManagementException. Only the not-supported error code is logged as informational; any
        /// other code is logged as a warning.
        /// </summary>
        internal static WmiLcdBacklight Create()
        {
            if (!WindowsVersionRecognizer.IsWIndowsVistaOrNewer())
            {
                return null;
            }
            try
            {
                var levels = GetBacklightLevels();
                // The same array serves as percentages and native values, so NearestValue and
                // PercentageOf map each listed level to itself.
                return levels == null ? null : new WmiLcdBacklight(new LevelConverter<int>(levels, levels));
            }
            catch (ManagementException e)
            {
                if (e.ErrorCode == ManagementStatus.NotSupported)
                {
                    Util.Logger.Instance.Info("WMI backlight controller functionality not supported.");
                }
                else
                {
                    Util.Logger.Instance.Warning("Management exception caught while initializing wmi backlight controller: " + e.Message);
                }
            }

            return null;
        }

        /// <summary>
        /// Only the first WmiMonitorBrightness instance is read; its Level property is a byte array
        /// of supported levels, widened to int. Returns null when the class has no instances.
        /// </summary>
        private static int[] GetBacklightLevels()
        {
            foreach (ManagementObject levelSource in GetWmiObjects("WmiMonitorBrightness"))
            {
                int[] levels = ((byte[]) levelSource["Level"]).Select(Convert.ToInt32).ToArray();

                Util.Logger.Instance.Debug("Supported Lcd Backlight Levels:" + GetLevelsString(levels));
                return levels;
            }

            return null;
        }

        private static string GetLevelsString(int[] ilevels)
        {
            // The empty check is needed because Aggregate without a seed throws on an empty
            // sequence; otherwise levels 0, 50, 100 give "0 50 100".
            return ilevels.Length == 0
                       ? "No levels"
                       : ilevels.Select(e => e.ToString(CultureInfo.InvariantCulture)).Aggregate((acc, item) => acc + " " + item);
        }

        /// <summary>
        /// Returns the first instance whose current brightness is a byte. When no instance has one,
        /// or WMI throws, 100 is returned instead.
        /// </summary>
        private static int GetScreenBrightness()
        {
            try
            {
                foreach (ManagementObject surface in GetWmiObjects("WmiMonitorBrightness"))
                {
                    var currentBrightness = surface["CurrentBrightNess"];
                    if (currentBrightness is byte)
                        return (byte) currentBrightness; //haha, http://msdn.microsoft.com/en-us/library/windows/desktop/aa394162%28v=vs.85%29.aspx
                }
            }
            catch (ManagementException e)
            {
                Util.Logger.Instance.Warning("Management exception caught while setting screen brightness: " + e.Message);
            }
            return 100; // funnily enough, some computers return nothing :O
        }

        /// <summary>
        /// Each call creates a fresh scope and class object and returns all instances of the named
        /// class under root\wmi.
        /// </summary>
        private static ManagementObjectCollection GetWmiObjects(string managementClass)
        {
            var scope = new ManagementScope(WmiScope);
            return new ManagementClass(managementClass) {Scope = scope}.GetInstances();
        }

        private static void SetScreenBrightness(int brightness)
        {
            Util.Logger.Instance.Debug($"Setting LCD backlight level to {brightness}%. (via WMI)");
            try
            {
                ManagementObjectCollection surfaces = GetWmiObjects("WmiMonitorBrightnessMethods");
                // The same argument array, 1 and the requested brightness, is sent to every
                // instance, so every panel exposing the methods class gets the same level.
                object[] methodArgs = {1ul, (ushort) brightness};
                foreach (ManagementObject surface in surfaces)
                {
                    surface.InvokeMethod("WmiSetBrightness", methodArgs);
                }
            }
            catch (ManagementException ex)
            {
                Util.Logger.Instance.Warning("Management exception caught while retrieving screen brightness: " + ex.Message);
            }
        }

        private ManagementEventWatcher GetEventWatcher()
        {
            try
            {
                // Connecting explicitly means an unreachable namespace throws here, and the
                // constructor receives null instead of a watcher.
                var scope = new ManagementScope(WmiScope, null);
                scope.Connect();
                var eventQuery = new EventQuery("Select * From WmiMonitorBrightnessEvent");

                return new ManagementEventWatcher(scope, eventQuery);
            }
            catch (ManagementException e)
            {
                Util.Logger.Instance.Warning("Management exception caught while installing event handlers: " + e.Message);
            }

            return null;
        }
    }
}
