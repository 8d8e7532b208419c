// Stand-in for Windows.Devices.Enumeration: there is no Bluetooth here, so a watcher never finds a device.
using System.Collections.Generic;
using Windows.Foundation;

namespace Windows.Devices.Enumeration
{
    public enum DeviceAccessStatus
    {
        Unspecified,
        Allowed,
        DeniedByUser,
        DeniedBySystem
    }

    public enum DeviceInformationKind
    {
        Unknown,
        DeviceInterface,
        DeviceContainer,
        Device,
        DeviceInterfaceClass,
        AssociationEndpoint,
        AssociationEndpointContainer,
        AssociationEndpointService
    }

    public class DeviceInformationUpdate
    {
        public DeviceInformationUpdate(string id, IDictionary<string, object> properties)
        {
            Id = id;
            Properties = new Dictionary<string, object>(properties);
        }

        public string Id { get; }
        public IReadOnlyDictionary<string, object> Properties { get; }
    }

    public class DeviceInformation
    {
        private readonly Dictionary<string, object> _properties;

        public DeviceInformation(string id, string name, IDictionary<string, object> properties)
        {
            Id = id;
            Name = name;
            _properties = new Dictionary<string, object>(properties);
        }

        public string Id { get; }
        public string Name { get; }
        public IReadOnlyDictionary<string, object> Properties { get { return _properties; } }

        /// <summary>Takes over every property value that the update carries.</summary>
        public void Update(DeviceInformationUpdate update)
        {
            foreach (var pair in update.Properties)
            {
                _properties[pair.Key] = pair.Value;
            }
        }

        public static DeviceWatcher CreateWatcher(string aqsFilter, IEnumerable<string> additionalProperties, DeviceInformationKind kind)
        {
            return new DeviceWatcher();
        }
    }

    /// <summary>Watches for devices; with no radio here it reports none.</summary>
    public class DeviceWatcher
    {
        public event TypedEventHandler<DeviceWatcher, DeviceInformation> Added;
        public event TypedEventHandler<DeviceWatcher, DeviceInformationUpdate> Updated;
        public event TypedEventHandler<DeviceWatcher, DeviceInformationUpdate> Removed;
        public event TypedEventHandler<DeviceWatcher, object> EnumerationCompleted;
        public event TypedEventHandler<DeviceWatcher, object> Stopped;

        public void Start()
        {
        }

        public void Stop()
        {
        }
    }
}
