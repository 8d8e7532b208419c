using System;
using LanriNia.Communicator.Utilities.Win32;

namespace LanriNia.Communicator.DeviceAccess.Util
{
    /// <summary>
    /// Disables a window for as long as the scope lasts and enables it again when it is disposed.
    /// </summary>
    internal sealed class WindowDisableScope : IDisposable
    {
        private readonly IntPtr _window;

        internal WindowDisableScope(IntPtr window)
        {
            _window = window;
            User.EnableWindow(_window, false);
        }

        public void Dispose()
        {
            User.EnableWindow(_window, true);
        }
    }
}
