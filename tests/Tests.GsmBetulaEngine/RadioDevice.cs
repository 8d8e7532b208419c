using System;
using System.Reflection;
using LanriNia.Communicator.DeviceAccess;
using LanriNia.Communicator.DeviceAccess.CustomActions;
using ISwitchHandler = LanriNia.Communicator.DeviceAccess.Interop.ISwitchHandler;
using ITemperatureHandler = LanriNia.Communicator.DeviceAccess.Interop.ITemperatureHandler;

namespace Tests
{
    /// <summary>A device with a Bluetooth radio that is on (shared with the GSM plug-in tests).</summary>
    public sealed class RadioDevice : IDevice, IBlueTooth, IEchoCancellationController
    {
        private static readonly FieldInfo DeviceInstance = typeof(Device).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static);

        public RadioDevice(DeviceType type = DeviceType.GenericPc)
        {
            Type = type;
        }

        /// <summary>Puts the device where the program finds its device; null takes it away again.</summary>
        public static void Use(IDevice device)
        {
            DeviceInstance.SetValue(null, device);
        }

        public event EventHandler EnabledChanging;
        public event EventHandler EnabledChanged;
        public event Action<bool> IsAvailableChanged;
        public int AvailabilityListeners => IsAvailableChanged == null ? 0 : IsAvailableChanged.GetInvocationList().Length;
        public DeviceType Type { get; }
        public ILcdBacklight LcdBacklight => null;
        public IWLan WLan => null;
        public ISettingsDialog SettingsDialog => null;
        public ICustomActionsHandler CustomActionsHandler => null;
        public IAudioLoopback AudioLoopback => null;
        public IBlueTooth BlueTooth => this;
        public IEchoCancellationController EchoCancellationController => this;
        public ISwitchHandler SwitchHandler => null;
        public ITemperatureHandler TemperatureHandler => null;
        public IAudioJack AudioJack => null;
        public bool Enabled { get; set; }
        public bool IsAvailable => true;
        public bool IsAvailableForDisconnect => true;
        public bool IsFeatureEnabled(Feature feature) => false;
        public void Disconnect() { }
        public void InitializeCallbackThread() { }
        public void Dispose() { }
    }
}
