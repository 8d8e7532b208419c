/*
 * Result callback for SynchronizeDeletedItems, carrying an int id and a count.
 */
namespace LanriNia.Communicator.GSMContracts
{
    public delegate void SynchronizeDeletedMessagesHandler(int id, int count);
}
