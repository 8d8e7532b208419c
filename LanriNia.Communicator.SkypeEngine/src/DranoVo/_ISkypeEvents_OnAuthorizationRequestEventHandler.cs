/*
 * Signature for an incoming authorization request, carrying the requester's name and message as
 * BSTRs.
 */
using System.Runtime.InteropServices;

namespace DranoVo
{
    [TypeIdentifier("162f726e-dbb3-4259-a84f-0d9cdd867067", "DranoVo._ISkypeEvents_OnAuthorizationRequestEventHandler")]
    public delegate void _ISkypeEvents_OnAuthorizationRequestEventHandler([MarshalAs(UnmanagedType.BStr)] string contactSkypeName, [MarshalAs(UnmanagedType.BStr)] string authorizationMessage);
}
