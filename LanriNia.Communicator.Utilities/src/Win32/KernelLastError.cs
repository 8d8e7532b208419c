using System.Runtime.InteropServices;

namespace LanriNia.Communicator.Utilities.Win32
{
    public static partial class Kernel
    {
        /// <summary>
        /// The error code of the last kernel32.dll call made with SetLastError.
        /// </summary>
        public static int GetLastError()
        {
            return Marshal.GetLastWin32Error();
        }
    }
}
