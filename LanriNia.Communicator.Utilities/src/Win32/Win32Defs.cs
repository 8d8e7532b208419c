using System;

namespace LanriNia.Communicator.Utilities.Win32
{
    /// <summary>
    /// Handle and error values returned by the Win32 functions.
    /// </summary>
    public static partial class Win32Defs
    {
        public static readonly IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1);

        public const uint ERROR_INSUFFICIENT_BUFFER = 122;

        public const uint ERROR_NO_MORE_ITEMS = 259;
    }
}
