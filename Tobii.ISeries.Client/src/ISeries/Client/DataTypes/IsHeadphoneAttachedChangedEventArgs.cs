using System;

namespace Tobii.ISeries.Client.DataTypes
{
    public class IsHeadphoneAttachedChangedEventArgs : EventArgs
    {
        public IsHeadphoneAttachedChangedEventArgs(bool isHeadphoneAttached)
        {
            IsHeadphoneAttached = isHeadphoneAttached;
        }

        public bool IsHeadphoneAttached { get; private set; }
    }
}
