/*
 * Names three synchronization states, numbered from one, not zero.
 */
namespace LanriNia.Communicator.GSM
{
    internal enum SyncState
    {
        Synchronized = 1,
        ShouldResync = 2,
        IsSynchronizing = 3
    }
}
