using System;

namespace LanriNia.Communicator.Utilities.WindowsVersion
{
    /// <summary>
    /// Tells which Windows version the program runs on. Partial: each caller's members may stand in their own file.
    /// </summary>
    public static partial class WindowsVersionRecognizer
    {
        public static bool IsWIndowsVistaOrNewer()
        {
            return IsWindowsNtVersionOrNewer(new Version(6, 0));
        }

        private static bool IsWindowsNtVersionOrNewer(Version version)
        {
            var os = Environment.OSVersion;
            return os.Platform == PlatformID.Win32NT && os.Version >= version;
        }
    }
}
