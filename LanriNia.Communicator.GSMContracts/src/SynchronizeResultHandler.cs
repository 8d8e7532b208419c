/*
 * Result callback for inbox synchronization, carrying an int id and a count.
 */
namespace LanriNia.Communicator.GSMContracts
{
    public delegate void SynchronizeResultHandler(int id, int count);
}
