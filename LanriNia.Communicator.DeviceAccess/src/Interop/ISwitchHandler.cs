/*
 * A COM-visible registry of ISwitchObserver callbacks; an observer must be added explicitly to
 * receive switch notifications and removed explicitly to stop them.
 */
using System.Runtime.InteropServices;

namespace LanriNia.Communicator.DeviceAccess.Interop
{
    [ComVisible(true)]
    [Guid("D8E5B2E2-A587-4CFD-82F1-246CC0CEF837")]
    public interface ISwitchHandler
    {
        void RegisterObserver(ISwitchObserver observer);
        void UnregisterObserver(ISwitchObserver observer);
    }
}
