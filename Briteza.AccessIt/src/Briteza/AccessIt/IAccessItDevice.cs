/*
 * Defines the abstractions for finding and driving a device. A factory yields a scanner or a
 * device by id. The scanner exposes an observable device list between Start and Stop. Each device
 * reports connection state, serial number and firmware version, sends events, and raises keyboard
 * LED changes from the host.
 */
using System;
using System.Threading.Tasks;
using System.ComponentModel;
using System.Collections.ObjectModel;

namespace Briteza.AccessIt
{
    public interface IAccessItDeviceFactory
    {
        Task<IAccessItDeviceScanner> FactoryDeviceScannerAsync();
        Task<IAccessItDevice> FactoryDeviceFromIdAsync(string id);
    }

    public interface IAccessItDeviceScanner
    {
        ReadOnlyObservableCollection<IAccessItDevice> Devices { get; }
        void Start();
        void Stop();
    }

    /// <summary>
    /// Flag values combine bitwise, so 0x03 means NumLock and CapsLock together, and Led_None is 0.
    /// </summary>
    [Flags]
    public enum KeyboardLed
    {
        Led_None = 0,
        Led_NumLock = 0x01,
        Led_CapsLock = 0x02,
        Led_ScrollLock = 0x04,
        Led_Compose = 0x08,
        Led_Kana = 0x10,
    }
    
    public interface IAccessItDevice : INotifyPropertyChanged, IDisposable
    {
        event EventHandler<KeyboardLed> HostDeviceKeyboardLedChanged;

        string Identifier { get; }
        string DisplayName { get; }
        bool IsConnected { get; }

        Task<string> GetSerialNumberAsync();
        Task<string> GetFirmwareVersionAsync();

        Task<bool> ConnectAsync();
        Task<bool> DisconnectAsync();

        Task<bool> SendEventAsync(AccessItEvent aevent, bool waitForResponse);
    }
}
