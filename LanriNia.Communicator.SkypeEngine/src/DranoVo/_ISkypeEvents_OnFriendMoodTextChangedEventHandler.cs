/*
 * Signature for a friend's mood-text change, carrying the friend's name and text as BSTRs.
 */
using System.Runtime.InteropServices;

namespace DranoVo
{
    [TypeIdentifier("162f726e-dbb3-4259-a84f-0d9cdd867067", "DranoVo._ISkypeEvents_OnFriendMoodTextChangedEventHandler")]
    public delegate void _ISkypeEvents_OnFriendMoodTextChangedEventHandler([MarshalAs(UnmanagedType.BStr)] string friendSkypeName, [MarshalAs(UnmanagedType.BStr)] string moodText);
}
