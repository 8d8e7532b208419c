/*
 * Supported chat networks; Unnknown comes first, so default(NetworkType) is Unnknown.
 */
namespace LanriNia.Communicator.ChatPlugin
{
    public enum NetworkType
    {
        Unnknown,
        MSN,
        ICQ,
        AIM,
        Private,
        Jabber,
        Yahoo,
        Skype
    }
}
