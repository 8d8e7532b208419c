/*
 * Parameterless callback; it reports that a message arrived, not which one.
 */
namespace LanriNia.Communicator.GSMContracts
{
    public delegate void NewMessageArrivedHandler();
}
