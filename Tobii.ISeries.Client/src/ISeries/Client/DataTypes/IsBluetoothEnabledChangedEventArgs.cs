using System;

namespace Tobii.ISeries.Client.DataTypes
{
    public class IsBluetoothEnabledChangedEventArgs : EventArgs
    {
        public IsBluetoothEnabledChangedEventArgs(bool newValue)
        {
            NewValue = newValue;
        }

        public bool NewValue { get; private set; }
    }
}
