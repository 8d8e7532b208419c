/*
 * Maps a value of type T to a priority of type L.
 */
namespace LanriNia.Communicator.GSMContracts.Utils
{
    public delegate L GetPriorityLevelDelegate<L, T>(T value);
}
