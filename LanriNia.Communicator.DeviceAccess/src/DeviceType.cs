/*
 * A COM-visible list of the hardware families a device can report through IDevice.Type.
 */
using System;
using System.Runtime.InteropServices;

namespace LanriNia.Communicator.DeviceAccess
{
    [Guid("8C421637-B321-45C9-B82A-0F1211BAC459")]
    [ComVisible(true)]
    public enum DeviceType
    {
        GenericPc,
        P10,
        CSeries,
        ISeries,
        PigletM8
    }
}
