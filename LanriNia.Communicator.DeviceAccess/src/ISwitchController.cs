/*
 * An internal source of SwitchTriggered events, which carry SwitchTriggeredEventArgs from the
 * ISeries client types.
 */
using System;
using Tobii.ISeries.Client.DataTypes;

namespace LanriNia.Communicator.DeviceAccess
{
    internal interface ISwitchController
    {
        event EventHandler<SwitchTriggeredEventArgs> SwitchTriggered;
    }
}
