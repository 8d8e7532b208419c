using System;
using System.Runtime.InteropServices;

namespace LanriNia.Communicator.DeviceAccess
{
    /// <summary>
    ///  Provides access to the level of the LCD backlight.
    /// </summary>
    [ComVisible(true)]
    public interface ILcdBacklight: IDisposable
    {
        /// <summary>
        ///  Notification that the level has changed.
        /// </summary>
        event EventHandler LevelChanged;

        /// <summary>
        /// Gets or sets the level of the LCD backlight.
        /// </summary>
        int Level { get; set; }

        /// <summary>
        /// Increase the level of the LCD backlight to the nearest step above the current level.
        /// </summary>
        void IncreaseLevel();

        /// <summary>
        /// Decrease the level of the LCD backlight to the nearest step below the current level.
        /// </summary>
        void DecreaseLevel();
    }
}
