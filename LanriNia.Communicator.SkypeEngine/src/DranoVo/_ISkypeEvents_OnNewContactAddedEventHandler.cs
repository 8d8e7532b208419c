/*
 * Signature for an added contact, passing the new `Contact` in as a COM interface.
 */
using System.Runtime.InteropServices;

namespace DranoVo
{
    [TypeIdentifier("162f726e-dbb3-4259-a84f-0d9cdd867067", "DranoVo._ISkypeEvents_OnNewContactAddedEventHandler")]
    public delegate void _ISkypeEvents_OnNewContactAddedEventHandler([In, MarshalAs(UnmanagedType.Interface)] Contact newContact);
}
