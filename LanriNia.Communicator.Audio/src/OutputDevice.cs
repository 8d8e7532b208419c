/*
 * Holds one output device's system id, display name, balance and type as public, mutable fields
 * filled in by the constructor.
 */
namespace LanriNia.Communicator.Audio
{
    public class OutputDevice
    {
        public OutputDevice(string systemDeviceId, string deviceName, OutputDeviceBalance balance, OutputDeviceType type)
        {
            SystemDeviceId = systemDeviceId;
            Balance = balance;
            Type = type;
            DeviceName = deviceName;
        }

        public string SystemDeviceId;
        public string DeviceName;
        public OutputDeviceBalance Balance;
        public OutputDeviceType Type;
    }
}
