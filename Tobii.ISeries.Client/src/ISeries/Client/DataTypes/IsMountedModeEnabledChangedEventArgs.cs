using System;

namespace Tobii.ISeries.Client.DataTypes
{
    public class IsMountedModeEnabledChangedEventArgs : EventArgs
    {
    }
}
