/*
 * Parameterless signature raised when a contact search finishes.
 */
using System.Runtime.InteropServices;

namespace DranoVo
{
    [TypeIdentifier("162f726e-dbb3-4259-a84f-0d9cdd867067", "DranoVo._ISkypeEvents_OnSearchFinishedEventHandler")]
    public delegate void _ISkypeEvents_OnSearchFinishedEventHandler();
}
