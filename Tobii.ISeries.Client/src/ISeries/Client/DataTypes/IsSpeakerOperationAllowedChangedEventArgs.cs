using System;

namespace Tobii.ISeries.Client.DataTypes
{
    public class IsSpeakerOperationAllowedChangedEventArgs : EventArgs
    {
    }
}
