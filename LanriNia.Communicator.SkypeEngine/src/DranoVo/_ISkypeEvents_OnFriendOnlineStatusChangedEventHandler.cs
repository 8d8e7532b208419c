/*
 * Signature for a friend's online status change, carrying the name and new `OnlineStatus`.
 */
using System.Runtime.InteropServices;

namespace DranoVo
{
    [TypeIdentifier("162f726e-dbb3-4259-a84f-0d9cdd867067", "DranoVo._ISkypeEvents_OnFriendOnlineStatusChangedEventHandler")]
    public delegate void _ISkypeEvents_OnFriendOnlineStatusChangedEventHandler([MarshalAs(UnmanagedType.BStr)] string friendSkypeName, OnlineStatus OnlineStatus);
}
