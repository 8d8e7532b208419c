/*
 * Signature for a removed contact, passing the old `Contact` in as a COM interface.
 */
using System.Runtime.InteropServices;

namespace DranoVo
{
    [TypeIdentifier("162f726e-dbb3-4259-a84f-0d9cdd867067", "DranoVo._ISkypeEvents_OnContactRemovedEventHandler")]
    public delegate void _ISkypeEvents_OnContactRemovedEventHandler([In, MarshalAs(UnmanagedType.Interface)] Contact oldContact);
}
