/*
 * An IUnknown-based COM callback that is given a switch number and whether that switch is now
 * pressed or released.
 */
using System.Runtime.InteropServices;

namespace LanriNia.Communicator.DeviceAccess.Interop
{
    [ComVisible(true)]
    [Guid("722259A9-0548-4D36-BE9A-D5BC48AB7008")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISwitchObserver
    {
        void OnSwitchPressed(int switchNumber, bool pressed);
    }
}
