/*
 * Connection states; Busy and Deactivated take the implicit values 2 and 3.
 */
namespace LanriNia.Communicator.GSMPlugin
{
    public enum ConnectionStatus
    {
        Disconnected = 0,
        Ready = 1,
        Busy,
        Deactivated
    }
}
