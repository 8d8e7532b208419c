using System;

namespace Tobii.ISeries.Client.DataTypes
{
    public class IsWlanEnabledStateChangedEventArgs : EventArgs
    {
    }
}
