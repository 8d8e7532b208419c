/*
 * Holds the query strings for the scanner's watcher: an AQS filter on the endpoint ProtocolId and
 * the property keys requested with each result.
 */
namespace Briteza.AccessIt.Windows.Common
{
    internal static class WrtAccessItProperties
    {
        /// <summary>
        /// Matches only endpoints whose ProtocolId equals this GUID.
        /// </summary>
        public static string AllBluetoothLeDevicesFilter = "(System.Devices.Aep.ProtocolId:=\"{bb7bb05e-5972-42b5-94fc-76eaa7084d49}\")";
        public static string IsPresentProperty = "System.Devices.Aep.IsPresent";
        public static string IsConnectedProperty = "System.Devices.Aep.IsConnected";
        public static string IsConnectableProperty = "System.Devices.Aep.Bluetooth.Le.IsConnectable";
        public static string DeviceAddressProperty = "System.Devices.Aep.DeviceAddress";
        public static string SignalStrengthProperty = "System.Devices.Aep.SignalStrength";
        public static string LastSeenTimeProperty = "System.Devices.Aep.Bluetooth.LastSeenTime";
    }
}
