/*
 * Signature for an account mood-text change, receiving the new text as a BSTR.
 */
using System.Runtime.InteropServices;

namespace DranoVo
{
    [TypeIdentifier("162f726e-dbb3-4259-a84f-0d9cdd867067", "DranoVo._ISkypeEvents_OnAccountMoodTextChangedEventHandler")]
    public delegate void _ISkypeEvents_OnAccountMoodTextChangedEventHandler([MarshalAs(UnmanagedType.BStr)] string moodText);
}
