/*
 * A COM-visible contract for adding ICustomAction objects to a device's handler and removing them.
 */
using System.Runtime.InteropServices;

namespace LanriNia.Communicator.DeviceAccess.CustomActions
{
    [ComVisible(true)]
    public interface ICustomActionsHandler
    {
        void RegisterCustomAction(ICustomAction action);
        void UnregisterCustomAction(ICustomAction action);
    }
}
