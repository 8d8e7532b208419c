/*
 * Signature for a call status change, passing the affected `AtlConversation` as a COM interface.
 */
using System.Runtime.InteropServices;

namespace DranoVo
{
    [TypeIdentifier("162f726e-dbb3-4259-a84f-0d9cdd867067", "DranoVo._ISkypeEvents_OnCallStatusChangedEventHandler")]
    public delegate void _ISkypeEvents_OnCallStatusChangedEventHandler([MarshalAs(UnmanagedType.Interface)] AtlConversation conversation);
}
