/*
 * An internal source of an event raised on a critical temperature warning.
 */
using System;

namespace LanriNia.Communicator.DeviceAccess
{
    internal interface ITemperatureInformationController
    {
        event EventHandler<EventArgs> CriticalTemperaturWarning;
    }
}
