/*
 * Signature for a change of the account's own online status, passing the new `OnlineStatus`.
 */
using System.Runtime.InteropServices;

namespace DranoVo
{
    [TypeIdentifier("162f726e-dbb3-4259-a84f-0d9cdd867067", "DranoVo._ISkypeEvents_OnAccountOnlineStatusChangedEventHandler")]
    public delegate void _ISkypeEvents_OnAccountOnlineStatusChangedEventHandler(OnlineStatus OnlineStatus);
}
