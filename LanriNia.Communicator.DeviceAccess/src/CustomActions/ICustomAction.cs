/*
 * A COM-visible, IUnknown-based contract for an action identified by a GUID, with a display name
 * and description, which a host runs through Execute.
 */
using System;
using System.Runtime.InteropServices;

namespace LanriNia.Communicator.DeviceAccess.CustomActions
{
    [Guid("BEF9DBE5-C965-4DAD-B7D0-63F9677992E5")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComVisible(true)]
    public interface ICustomAction
    {
        Guid CustomActionId { get; }
        string CustomActionName { get; }
        string CustomActionDescription { get; }
        void Execute();
    }
}
