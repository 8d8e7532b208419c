/*
 * Says whether a device state change also connected or disconnected the device.
 */
namespace LanriNia.Communicator.GSMContracts
{
    public enum DeviceConnectedTransition
    {
        NoTransition,
        DisconnectedToConnected,
        ConnectedToDisconnected
    }
}
