/*
 * Online comes first, so an unset PresenceStatus defaults to Online, not Offline.
 */
namespace LanriNia.Communicator.ChatPlugin
{
    public enum PresenceStatus
    {
        Online,
        Away,
        Offline
    }
}
