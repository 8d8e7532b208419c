/*
 * Event argument classes that carry call, connection, pairing, message-sending and signal data
 * from the engine to its subscribers. Each stores its constructor values unchanged. Every class
 * except DeviceConnectProgressEventArgs has private setters, so only that one can be changed after
 * it is raised.
 */
using System;
using LanriNia.Communicator.GSMContracts;

namespace LanriNia.Communicator.GSM.BetulaEngine.Utilities
{
    public class CallAvailabilityEventArgs : EventArgs
    {
        public CallAvailabilityEventArgs(DialState dialState)
        {
            State = dialState;
        }

        public DialState State { get; private set; }
    }

    public class CallStatusEventArgs : EventArgs
    {
        public CallStatusEventArgs(DialState dialState, DialDirection dialDirection, string phoneNumber)
        {
            CallDialState = dialState;
            CallDirection = dialDirection;
            PhoneNumber = phoneNumber;
        }

        public DialState CallDialState { get; private set; }
        public DialDirection CallDirection { get; private set; }
        public string PhoneNumber { get; private set; }
    }

    public class ConnectionStateEventArgs : EventArgs
    {
        public ConnectionStateEventArgs(ConnectionState state)
        {
            State = state;
        }

        public ConnectionState State { get; private set; }
    }

    /// <summary>
    /// ProgressText, Finished and Success are stored independently; nothing here keeps them
    /// consistent with one another.
    /// </summary>
    public class DeviceConnectProgressEventArgs : EventArgs
    {
        public DeviceConnectProgressEventArgs(string progressText, bool finished, bool success)
        {
            ProgressText = progressText;
            Finished = finished;
            Success = success;
        }

        /// <summary>
        /// Public setters: one subscriber can change these values, and handlers that run later see
        /// the same instance with the changes.
        /// </summary>
        public bool Finished { get; set; }
        public string ProgressText { get; set; }
        public bool Success { get; set; }
    }

    public class MessageHandlerFolderUpdatedEventArgs : EventArgs
    {
        public MessageHandlerFolderUpdatedEventArgs(bool updateConnectionState)
        {
            UpdateConnectionState = updateConnectionState;
        }

        public bool UpdateConnectionState { get; private set; }
    }

    public class PairingRequestEventArgs : EventArgs
    {
        /// <summary>
        /// The device name is stored as given, with no null check.
        /// </summary>
        public PairingRequestEventArgs(string deviceName, int pairingCode)
        {
            DeviceName = deviceName;
            PairingCode = pairingCode;
        }

        public string DeviceName { get; private set; }
        /// <summary>
        /// Stored as an int, so leading zeros of a code are lost unless the code is padded when
        /// shown.
        /// </summary>
        public int PairingCode { get; private set; }
    }

    /// <summary>
    /// Generic carrier for one value of any type, e.g. ParameterizedEventArgs&lt;string&gt; for a
    /// single text.
    /// </summary>
    public class ParameterizedEventArgs<T> : EventArgs
    {
        public ParameterizedEventArgs(T value)
        {
            Value = value;
        }

        public T Value { get; private set; }
    }

    /// <summary>
    /// Internal, unlike the other classes here, so only this assembly can create or handle it.
    /// </summary>
    internal class SendMessageEventArgs : EventArgs
    {
        public SendMessageEventArgs(string id, bool sentSuccessful)
        {
            Id = id;
            SentSuccessful = sentSuccessful;
        }

        public string Id { get; private set; }
        public bool SentSuccessful { get; private set; }
    }

    public class SignalQualityChangedEventArgs : EventArgs
    {
        public SignalQualityChangedEventArgs(int signalStrength)
        {
            SignalStrength = signalStrength;
        }

        /// <summary>
        /// Raw int level; nothing here limits it to SignalQuality's 0..5 range.
        /// </summary>
        public int SignalStrength { get; private set; }
    }
}
