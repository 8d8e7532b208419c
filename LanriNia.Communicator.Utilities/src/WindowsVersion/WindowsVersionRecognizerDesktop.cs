using System;

namespace LanriNia.Communicator.Utilities.WindowsVersion
{
    public static partial class WindowsVersionRecognizer
    {
        public static bool IsWIndowsXpOrNewer()
        {
            return IsWindowsNtVersionOrNewer(new Version(5, 1));
        }

        public static bool IsWIndows7OrNewer()
        {
            return IsWindowsNtVersionOrNewer(new Version(6, 1));
        }

        public static bool IsWIndows8OrNewer()
        {
            return IsWindowsNtVersionOrNewer(new Version(6, 2));
        }

        /// <summary>
        /// True when this 32-bit process runs on 64-bit Windows.
        /// </summary>
        public static bool IsWow64()
        {
            return Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess;
        }
    }
}
