/*
 * Device states passed to DeviceStateChangeHandler, from an unopened port through idle, message
 * transfer and call states to Stopped.
 */
namespace LanriNia.Communicator.GSMContracts
{
    public enum GSMDeviceStateType
    {
        PortNotOpened,
        PortOpened,
        FoundButUninitialized, 
        Idle, 
        SendingMessages, 
        GettingMessages, 
        DeletingMessages, 
        OutgoingCall, 
        IncommingCall,
        CallInProgress,
        Stopped
    }
}
