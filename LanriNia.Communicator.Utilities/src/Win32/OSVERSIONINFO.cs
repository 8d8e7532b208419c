using System.Runtime.InteropServices;

namespace LanriNia.Communicator.Utilities.Win32
{
    /// <summary>
    /// The Windows version, as Kernel.GetVersionEx fills it; dwOSVersionInfoSize must be set first.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct OSVERSIONINFO
    {
        public int dwOSVersionInfoSize;
        public int dwMajorVersion;
        public int dwMinorVersion;
        public int dwBuildNumber;
        public int dwPlatformId;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string szCSDVersion;
    }

    public enum VER_PLATFORM
    {
        WIN32s = 0,
        WIN32_WINDOWS = 1,
        WIN32_NT = 2
    }
}
