/*
 * Application states reported through StateChange and ApplicationState, covering setup, pairing,
 * searching, connecting, connected, disconnection and connection loss.
 */
namespace LanriNia.Communicator.GSMContracts
{
    public enum GSMApplicationStateType
    {
        Configure,
        Active,
        Initializing,
        Pairing,
        Searching,
        DisconnectedNotPaired,
        DisconnectedPaired,
        Connecting,
        Connected,
        ConnectHfpOnly,
        Disconnecting,
        NotInitialized,
        ConnectionLost,
        Deactivated
    }
}
