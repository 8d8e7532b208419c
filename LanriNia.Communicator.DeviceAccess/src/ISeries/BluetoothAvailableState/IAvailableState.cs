using System;

namespace LanriNia.Communicator.DeviceAccess.ISeries.BluetoothAvailableState
{
    /// <summary>
    /// One state of the Bluetooth availability state machine. Changing state is done through
    /// IBluetoothAvailableContext.ChangeState.
    /// </summary>
    internal interface IAvailableState : IDisposable
    {
        bool Enabled { get; }
        bool IsAvailable { get; }
        bool IsAvailableForDisconnect { get; }

        /// <summary>
        /// Event Handler for the state to get notified when incoming connections gets rejected because of a bluetooth connection going on already
        /// then start a timer to check if status is changed.
        /// </summary>
        void OnEnabledChanging();
        /// <summary>
        /// Event Handler for the state to get notified when incoming connections gets rejected because of a bluetooth connection going on already
        /// then start a timer to check if status is changed.
        /// </summary>
        void OnEnabledChanged(bool newValue);
    }
}
