/*
 * Contract for pairing with and connecting to a device. Callers start bonding or connecting by
 * device index, answer pairing requests and follow progress through four events and read-only
 * state flags.
 */
namespace LanriNia.Communicator.GSM.BetulaEngine.Configure
{
    using System;
    using LanriNia.Communicator.GSM.BetulaEngine.GsmProvider;
    using LanriNia.Communicator.GSM.BetulaEngine.Utilities;

    public interface IConnectToDeviceHandler
    {
        event EventHandler<DeviceConnectProgressEventArgs> DeviceConnectProgress;
        event EventHandler<ParameterizedEventArgs<int>> PairingCompleted;
        event EventHandler<ParameterizedEventArgs<int>> PairingProgress;
        event EventHandler<PairingRequestEventArgs> PairingRequested;

        bool IsConnected { get; }

        bool IsDisconnected { get; }

        bool IsMasReadyForConnect { get; }

        int PairedDevicesCount { get; }

        void AcceptPairing();
        void BondWithDevice(int deviceToPairWith);

        void Cancel();
        void CancelBondDevice();

        void Connect();

        void Disconnect();

        void ForgetAllPairedDevices();

        string GetConectionStatusText();

        void StartConnect(int deviceToPairWith);
        /// <summary>
        /// Takes separate finished and success flags, so a report can be final yet unsuccessful, or
        /// still in progress.
        /// </summary>
        void UpdateDeviceConnectProgress(string progressText, bool finished, bool success);
        void UpdateProgress(string progressText);
    }
}
