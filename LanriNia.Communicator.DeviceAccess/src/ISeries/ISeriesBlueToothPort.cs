using System;
using LanriNia.Communicator.Utilities.Win32;

namespace LanriNia.Communicator.DeviceAccess.ISeries
{
    /// <summary>
    /// Probes the Bluetooth port without keeping it open.
    /// </summary>
    internal class ISeriesBluetoothPort
    {
        /// <summary>
        /// Win32 error code that counts as "available".
        /// </summary>
        private const int ErrorBusy = 170;

        internal virtual bool IsAvailable()
        {
            // Zero access and no sharing is enough to test that the device exists; the handle is
            // never used for I/O.
            IntPtr ret = Kernel.CreateFile(
                "\\\\.\\csr0",
                0, Kernel.EFileShare.None,                  // 0, 0, 
                IntPtr.Zero,
                Kernel.ECreationDisposition.OpenExisting,   // dwCreationDisposition, 
                Kernel.EFileAttributes.EFA_Overlapped,     // dwFlagsAndAttributes 
                IntPtr.Zero);                               // hTemplateFile 

            // -1 is INVALID_HANDLE_VALUE. A busy failure still means the port exists, only held by
            // another handle.
            if (ret.ToInt32() == -1)
            {
                return Kernel.GetLastError() == ErrorBusy;
            }

            // The handle is closed at once so the probe does not hold the port.
            Kernel.CloseHandle(ret);
            return true;
        }
    }
}

/* From MSDN "CreateFile Function"

With overlapped I/O, when the I/O operation is complete, the event specified in the OVERLAPPED structure is set to the signaled state.
 If you use overlapped I/O with extended I/O functions, you can specify an I/O completion routine instead.
 The event or completion routine, however, must handle the notification and reset the event object to the nonsignaled state before resuming an alertable wait or calling an extended I/O function.
*/
