using System;
using System.Runtime.InteropServices;

namespace LanriNia.Communicator.DeviceAccess
{
    /// <summary>
    ///   Provides access to the on-board Bluetooth radio.
    /// </summary>
    [ComVisible(true)]
    public interface IBlueTooth : IDisposable
    {
        /// <summary>
        ///   Notification that the <see cref="Enabled" /> property is about to change.
        /// </summary>
        event EventHandler EnabledChanging;

        /// <summary>
        ///   Notification that the <see cref="Enabled" /> property changed value.
        /// </summary>
        event EventHandler EnabledChanged;

        /// <summary>
        /// Notification if Bluetooth is rediscovered and now available. DTR line goes from Inactive to active.
        /// </summary>
        event Action<bool> IsAvailableChanged;

        /// <summary>
        ///   Always returns false on the C12, since you can not disable the Bluetooth radio at run-time.
        /// </summary>
        /// <remarks>Value is read/write</remarks>
        bool Enabled { get; set; }

        /// <summary>
        /// Bluetooth port is available.
        /// </summary>
        bool IsAvailable { get; }

        /// <summary>
        /// Returns if Bluetooth port is available for disconnect action.
        /// </summary>
        bool IsAvailableForDisconnect { get; }
    }
}
