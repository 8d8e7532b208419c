/*
 * On resume from sleep, forces the Betula application to deactivate, reactivate, disconnect and
 * reconnect. On ISeries devices with Windows 8 or newer the restart waits for a 30-second timer;
 * on others it runs at once inside the power-mode handler.
 */
using System;
using Microsoft.Win32;
using LanriNia.Communicator.DeviceAccess;
using LanriNia.Communicator.Utilities.Forms;
using LanriNia.Communicator.Utilities.WindowsVersion;

namespace LanriNia.Communicator.GSM.BetulaEngine
{
    internal sealed class PowerModeHandler : IDisposable
    {
        private readonly IBetulaApplication _betulaApplication;
        private readonly ThreadSafeTimer _bluetoothReconnectAfterSleepTimer;

        public PowerModeHandler(IBetulaApplication betulaApplication)
        {
            _betulaApplication = betulaApplication;

            // Interval is in milliseconds, so 30000 is 30 s.
            _bluetoothReconnectAfterSleepTimer = new ThreadSafeTimer {Interval = 30000};
            _bluetoothReconnectAfterSleepTimer.Tick += OnReconnetBtTimer;

            SystemEvents.PowerModeChanged += SystemEventsOnPowerModeChanged;
        }

        public void Dispose()
        {
            // The timer is stopped and released before the power event is unhooked.
            _bluetoothReconnectAfterSleepTimer?.Dispose();

            // SystemEvents is static, so without this unsubscribe the handler, and this instance,
            // stay referenced and keep reacting to power changes.
            SystemEvents.PowerModeChanged -= SystemEventsOnPowerModeChanged;
        }

        private static bool IsISeriesDeviceWithWindows8()
        {
            return Device.Instance.Type == DeviceType.ISeries && WindowsVersionRecognizer.IsWIndows8OrNewer();
        }

        private void SystemEventsOnPowerModeChanged(object sender, PowerModeChangedEventArgs powerModeChangedEventArgs)
        {
            if (powerModeChangedEventArgs.Mode == PowerModes.Resume)
            {
                if (IsISeriesDeviceWithWindows8())
                {
                    LogEvent("Resume from sleep on I-Series+");
                    _bluetoothReconnectAfterSleepTimer.Start();
                }
                else
                {
                    LogEvent("Resume from sleep on I-Series");
                    OnDeviceResumeFromSleep();
                }
            }
        }

        private void OnReconnetBtTimer(object sender, EventArgs e)
        {
            // Stopping first makes the delay one-shot; without it the whole restart would repeat
            // every 30 seconds.
            _bluetoothReconnectAfterSleepTimer.Stop();
            OnDeviceResumeFromSleep();
        }

        private void OnDeviceResumeFromSleep()
        {
            LogEvent("OnDeviceResumeFromSleep called");

            //Set disconnect on purpose, meaning that we handle reconnect in engine!
            _betulaApplication.DisconnectedOnPurpose = true;

            // Runs after the flag is set; the application restart comes before the
            // disconnect/connect pair.
            _betulaApplication.Deactivate();
            _betulaApplication.Activate();

            // To disconnect and connect to force a reconect with last connected device
            _betulaApplication.Disconnect();
            _betulaApplication.Connect();
        }

        private void LogEvent(string text)
        {
            _betulaApplication.UpdateLogHandler("PowerModeHandler", text);
        }
    }
}
