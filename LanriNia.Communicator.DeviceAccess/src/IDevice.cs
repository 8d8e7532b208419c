/*
 * The COM-visible root interface for one device. It reports its DeviceType and hands out
 * per-feature objects such as backlight, WLAN, Bluetooth, switch and temperature handlers. It
 * answers IsFeatureEnabled for a Feature value and can be disposed. Disconnect and
 * InitializeCallbackThread let callers manage the connection and its callbacks.
 */
using System;
using System.Runtime.InteropServices;
using LanriNia.Communicator.DeviceAccess.CustomActions;
using LanriNia.Communicator.DeviceAccess.Interop;

namespace LanriNia.Communicator.DeviceAccess
{
    [ComVisible(true)]
    [Guid("B92BB80B-006B-405A-85C8-B379ABF7E9B4")]
    public interface IDevice : IDisposable
    {
        DeviceType Type { get; }
        ILcdBacklight LcdBacklight { get; }
        IWLan WLan { get; }
        ISettingsDialog SettingsDialog { get; }
        ICustomActionsHandler CustomActionsHandler { get; }
        IAudioLoopback AudioLoopback { get; }
        IBlueTooth BlueTooth { get; }
        IEchoCancellationController EchoCancellationController { get; }
        ISwitchHandler SwitchHandler { get; }
        ITemperatureHandler TemperatureHandler { get; }
        IAudioJack AudioJack { get; }
        bool IsFeatureEnabled(Feature feature);
        void Disconnect();
        void InitializeCallbackThread();
    }
}
