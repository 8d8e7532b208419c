/*
 * Greeting modes; -1 marks an invalid value and 0 no greeting.
 */
namespace LanriNia.Communicator.GSMPlugin.Properties
{
    internal enum GreetingMode
    {
        Invalid = -1,
        None = 0,
        ReadMessage = 1,
        PlayMessage = 2
    }
}
