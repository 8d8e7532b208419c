namespace LanriNia.Communicator.DeviceAccess.ISeries.BluetoothAvailableState
{
    /// <summary>
    /// Interface for the context that hold the state.
    /// </summary>
    internal interface IBluetoothAvailableContext
    {
        /// <summary>
        /// Change current state.
        /// </summary>
        void ChangeState(IAvailableState availableState);

        /// <summary>
        /// Check if port is available via SerialPort API.
        /// </summary>
        bool IsPortAvailable();
    }
}
