/*
 * COM-visible flags naming device features; each value is a distinct bit, so several combine with
 * bitwise OR, and None is zero.
 */
using System;
using System.Runtime.InteropServices;

namespace LanriNia.Communicator.DeviceAccess
{
    [Guid("686C4532-0C6B-4EC6-9003-4FDB3ADAA74A")]
    [Flags]
    [ComVisible(true)]
    public enum Feature
    {
        None = 0,
        EyeTracker = 1,
        Bluetooth = 2,
        IR = 8,
        Communicator = 32,
        Compass = 64,
        Pdac = 128
    }
}
