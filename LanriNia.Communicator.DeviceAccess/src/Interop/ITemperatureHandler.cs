/*
 * A COM-visible registry where ITemperatureObserver callbacks are added and removed to receive
 * critical temperature notifications.
 */
using System.Runtime.InteropServices;

namespace LanriNia.Communicator.DeviceAccess.Interop
{
    [ComVisible(true)]
    public interface ITemperatureHandler
    {
        void RegisterObserver(ITemperatureObserver observer);
        void UnregisterObserver(ITemperatureObserver observer);

    }
}
