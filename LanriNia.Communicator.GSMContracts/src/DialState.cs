/*
 * Dialer readiness: unavailable, available, initializing, or a dial in progress.
 */
namespace LanriNia.Communicator.GSMContracts
{
    public enum DialState
    {
        Unavailable,
        Available,
        Initializing,
        InProgress
    }
}
