/*
 * Public surface of a GSM device, with one delegate type for each event it raises. A client
 * connects to a serial port and initializes the device. It can then send, fetch or delete stored
 * SMS message parts, dial, answer or hang up calls, and read signal quality and memory use. Send,
 * StartGetDeviceMessages and DeleteDeviceMessages return an int. The send-result, got-messages and
 * messages-deleted events each carry an int id. State changes arrive through StateChange together
 * with an idle flag. The interface extends IDisposable.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.GSM.Terminal;
using LanriNia.Communicator.GSM.ATLib;
using LanriNia.Communicator.GSMContracts.Utils;
using LanriNia.Communicator.GSMContracts;

namespace LanriNia.Communicator.GSM
{
    public delegate void ATEventHandler(string header, string eventLine);
    public delegate void SignalQualityChangedHandler(ISignalQuality signalQuality);
    public delegate void ATEventReceivedHandler(string eventLine);
    public delegate void UserNotificationHandler(string message, string details);
    public delegate void DeviceMessagesDeletedHandler(int id, List<SMSMessagePart> deletedMessages, List<SMSMessagePart> alreadyDeletedMessages, int messagesOnDevice);
    public delegate void DialerInfoChangedHandler(DialerInfo info);
    /// <summary>
    /// Delivers the new state, the connected transition, whether the device is idle, and an untyped
    /// details object.
    /// </summary>
    public delegate void DeviceStateChangeHandler(GSMDeviceStateType newState, DeviceConnectedTransition transition, bool idle, object details);
    public delegate void FolderChangedHandler(FolderType type);
    public delegate void GotDeviceMessagesHandler(int id, List<SMSMessagePart> deviceMessages, int messagesOnDevice);
    public delegate void SMSMessagePartReceivedEventHandler(SMSMessagePart messagePart);
    /// <summary>
    /// The params array carries one bool for each item in the result.
    /// </summary>
    public delegate void SendResultHandler(int id, params bool[] success);
    /// <summary>
    /// Provides all the externally accessible functionality of a GSM Device.
    /// </summary>
    public interface IGSMDevice : IDisposable
    {
        event DeviceStateChangeHandler StateChange;
        event ATEventReceivedHandler ATEventReceived;
        event SMSMessagePartReceivedEventHandler SMSMessagePartRecieved;
        event GotDeviceMessagesHandler GotDeviceMessages;
        event DeviceMessagesDeletedHandler DeviceMessagesDeleted;
        event SendResultHandler MessagesSendt;
        event SignalQualityChangedHandler SignalQualityChanged;
        event UserNotificationHandler UserNotification;
        event DialerInfoChangedHandler DialerInfoChanged;

        GSMDeviceStateType CurrentState { get; }
        string PinCode { get; set; }
        bool Connected { get; }
        bool Idle { get; }

        GSMDeviceInfo DeviceInfo { get; }
        void Answer();
        void Connect(int port);
        void Dial(string phoneNumber);
        int StartGetDeviceMessages();
        void Hangup();
        void Initialize();
        int Send(params UserOriginatedSMSMessage[] messages);
        /// <summary>
        /// It takes specific message parts and also a count of the oldest messages.
        /// </summary>
        int DeleteDeviceMessages(ICollection<SMSMessagePart> messageParts, int countOfOldest);
        void Disconnect();
        /// <summary>
        /// Returns a bool once the wait is over or the time-out has passed.
        /// </summary>
        bool WaitForIdle(TimeSpan timeOut);
        int MemoryCapacity { get; }
        int MemoryUsage { get; }
        ISignalQuality SignalQuality { get; }
        DialerInfo DialerInfo { get; }
        bool UseDialing { get; set; }
    }
}
