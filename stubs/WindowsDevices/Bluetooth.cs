// Stand-in for Windows.Devices.Bluetooth, .GenericAttributeProfile and Windows.Devices.Radios: this machine has no Bluetooth adapter, so none is found and no device opens.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Windows.Devices.Bluetooth.GenericAttributeProfile;
using Windows.Devices.Enumeration;
using Windows.Devices.Radios;
using Windows.Foundation;
using Windows.Storage.Streams;

namespace Windows.Devices.Radios
{
    public enum RadioState
    {
        Unknown,
        On,
        Off,
        Disabled
    }

    public class Radio
    {
        public RadioState State { get; internal set; }
    }
}

namespace Windows.Devices.Bluetooth
{
    public enum BluetoothCacheMode
    {
        Cached,
        Uncached
    }

    public enum BluetoothConnectionStatus
    {
        Disconnected,
        Connected
    }

    public class BluetoothAdapter
    {
        public bool IsLowEnergySupported { get; internal set; }

        /// <summary>No adapter is present: the result is null.</summary>
        public static Task<BluetoothAdapter> GetDefaultAsync()
        {
            return Task.FromResult<BluetoothAdapter>(null);
        }

        public Task<Radio> GetRadioAsync()
        {
            return Task.FromResult(new Radio { State = RadioState.Off });
        }
    }

    public class BluetoothLEDevice : IDisposable
    {
        public DeviceInformation DeviceInformation { get; internal set; }
        public BluetoothConnectionStatus ConnectionStatus { get; internal set; }

        public event TypedEventHandler<BluetoothLEDevice, object> ConnectionStatusChanged;

        /// <summary>No device can be reached: the result is null.</summary>
        public static Task<BluetoothLEDevice> FromIdAsync(string deviceId)
        {
            return Task.FromResult<BluetoothLEDevice>(null);
        }

        public Task<DeviceAccessStatus> RequestAccessAsync()
        {
            return Task.FromResult(DeviceAccessStatus.DeniedBySystem);
        }

        public Task<GattDeviceServicesResult> GetGattServicesForUuidAsync(Guid serviceUuid, BluetoothCacheMode cacheMode)
        {
            return Task.FromResult(new GattDeviceServicesResult(GattCommunicationStatus.Unreachable, new GattDeviceService[0]));
        }

        public void Dispose()
        {
        }
    }
}

namespace Windows.Devices.Bluetooth.GenericAttributeProfile
{
    public enum GattCommunicationStatus
    {
        Success,
        Unreachable,
        ProtocolError,
        AccessDenied
    }

    public enum GattSharingMode
    {
        Unspecified,
        Exclusive,
        SharedReadOnly,
        SharedReadAndWrite
    }

    public enum GattOpenStatus
    {
        Unspecified,
        Success,
        AlreadyOpened,
        NotFound,
        SharingViolation,
        AccessDenied
    }

    public enum GattSessionStatus
    {
        Closed,
        Active
    }

    public enum GattWriteOption
    {
        WriteWithResponse,
        WriteWithoutResponse
    }

    [Flags]
    public enum GattCharacteristicProperties : uint
    {
        None = 0,
        Broadcast = 1,
        Read = 2,
        WriteWithoutResponse = 4,
        Write = 8,
        Notify = 16,
        Indicate = 32
    }

    public enum GattClientCharacteristicConfigurationDescriptorValue
    {
        None,
        Notify,
        Indicate
    }

    public static class GattServiceUuids
    {
        public static Guid DeviceInformation { get; } = new Guid("0000180a-0000-1000-8000-00805f9b34fb");
    }

    public static class GattCharacteristicUuids
    {
        public static Guid SerialNumberString { get; } = new Guid("00002a25-0000-1000-8000-00805f9b34fb");
        public static Guid FirmwareRevisionString { get; } = new Guid("00002a26-0000-1000-8000-00805f9b34fb");
    }

    public class GattDeviceServicesResult
    {
        public GattDeviceServicesResult(GattCommunicationStatus status, IReadOnlyList<GattDeviceService> services)
        {
            Status = status;
            Services = services;
        }

        public GattCommunicationStatus Status { get; }
        public IReadOnlyList<GattDeviceService> Services { get; }
    }

    public class GattCharacteristicsResult
    {
        public GattCharacteristicsResult(GattCommunicationStatus status, IReadOnlyList<GattCharacteristic> characteristics)
        {
            Status = status;
            Characteristics = characteristics;
        }

        public GattCommunicationStatus Status { get; }
        public IReadOnlyList<GattCharacteristic> Characteristics { get; }
    }

    public class GattReadResult
    {
        public GattCommunicationStatus Status { get; internal set; }
        public IBuffer Value { get; internal set; }
    }

    public class GattSession : IDisposable
    {
        public bool MaintainConnection { get; set; }
        public GattSessionStatus SessionStatus { get; internal set; }

        public event TypedEventHandler<GattSession, GattSessionStatusChangedEventArgs> SessionStatusChanged;

        public void Dispose()
        {
        }
    }

    public class GattSessionStatusChangedEventArgs
    {
    }

    public class GattDeviceService : IDisposable
    {
        public GattSession Session { get; internal set; }

        public Task<GattOpenStatus> OpenAsync(GattSharingMode sharingMode)
        {
            return Task.FromResult(GattOpenStatus.NotFound);
        }

        public Task<GattCharacteristicsResult> GetCharacteristicsForUuidAsync(Guid characteristicUuid, BluetoothCacheMode cacheMode)
        {
            return Task.FromResult(new GattCharacteristicsResult(GattCommunicationStatus.Unreachable, new GattCharacteristic[0]));
        }

        public void Dispose()
        {
        }
    }

    public class GattValueChangedEventArgs
    {
        public IBuffer CharacteristicValue { get; internal set; }
    }

    public class GattCharacteristic
    {
        public GattCharacteristicProperties CharacteristicProperties { get; internal set; }

        public event TypedEventHandler<GattCharacteristic, GattValueChangedEventArgs> ValueChanged;

        public Task<GattCommunicationStatus> WriteClientCharacteristicConfigurationDescriptorAsync(GattClientCharacteristicConfigurationDescriptorValue value)
        {
            return Task.FromResult(GattCommunicationStatus.Unreachable);
        }

        public Task<GattCommunicationStatus> WriteValueAsync(IBuffer value, GattWriteOption writeOption)
        {
            return Task.FromResult(GattCommunicationStatus.Unreachable);
        }

        public Task<GattReadResult> ReadValueAsync()
        {
            return Task.FromResult(new GattReadResult { Status = GattCommunicationStatus.Unreachable });
        }
    }
}
