/*
 * Signature for a received chat message, passing the `ChatMessage` as a COM interface.
 */
using System.Runtime.InteropServices;

namespace DranoVo
{
    [TypeIdentifier("162f726e-dbb3-4259-a84f-0d9cdd867067", "DranoVo._ISkypeEvents_OnChatMessageReceivedEventHandler")]
    public delegate void _ISkypeEvents_OnChatMessageReceivedEventHandler([MarshalAs(UnmanagedType.Interface)] ChatMessage message);
}
