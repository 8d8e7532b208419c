/*
 * Signature for a rejected second call, passing its `AtlConversation` as a COM interface.
 */
using System.Runtime.InteropServices;

namespace DranoVo
{
    [TypeIdentifier("162f726e-dbb3-4259-a84f-0d9cdd867067", "DranoVo._ISkypeEvents_OnSecondCallRejectedEventHandler")]
    public delegate void _ISkypeEvents_OnSecondCallRejectedEventHandler([MarshalAs(UnmanagedType.Interface)] AtlConversation conversation);
}
