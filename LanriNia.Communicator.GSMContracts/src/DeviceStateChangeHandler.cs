/*
 * Device state callback: new state, connection transition, idle flag and untyped details.
 */
namespace LanriNia.Communicator.GSMContracts
{
    public delegate void DeviceStateChangeHandler(GSMDeviceStateType newState, DeviceConnectedTransition transition, bool idle, object details);
}
