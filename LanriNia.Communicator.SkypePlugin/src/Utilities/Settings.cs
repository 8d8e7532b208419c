/*
 * Defines two enums, one with six presence values and one with three connection states, plus a
 * parameterless void delegate type.
 */
namespace LanriNia.Communicator.SkypePlugin.Utilities
{
    public enum OnlineStatuses
    {
        Online,
        Away,
        DoNotDisturb,
        Invisible,
        Offline,
        Blocked
    }
    public enum ConnectionState
    {
        Unknown,
        Connected,
        Disconnected
    }

    public delegate void OnTickHandler();
}
