/*
 * An IUnknown-based COM callback invoked when a critical temperature is reached.
 */
using System.Runtime.InteropServices;

namespace LanriNia.Communicator.DeviceAccess.Interop
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ITemperatureObserver
    {
        void OnCriticalTemperatureReached();
    }
}
