/*
 * A COM-visible on/off setting for echo cancellation, with an event raised when it changes.
 */
using System;
using System.Runtime.InteropServices;

namespace LanriNia.Communicator.DeviceAccess
{
    [ComVisible(true)]
    public interface IEchoCancellationController
    {
        event EventHandler EnabledChanged;

        bool Enabled { get; set; }
    }
}
