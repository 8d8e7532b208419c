using System;

namespace Tobii.ISeries.Client.DataTypes
{
    public class IsMountedModeAllowedChangedEventArgs : EventArgs
    {
    }
}
