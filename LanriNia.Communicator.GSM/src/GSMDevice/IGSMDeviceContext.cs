/*
 * Internal view of a GSM device given to the code that drives it. It exposes the terminal, signal
 * quality, the current state, device info, memories, the PIN code, the dial settings and the queue
 * of parsed AT events. It also has methods that raise the device's public events.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.GSM.ATLib;
using LanriNia.Communicator.GSM.Terminal;
using LanriNia.Communicator.GSMContracts;
using LanriNia.Communicator.GSMContracts.Utils;

namespace LanriNia.Communicator.GSM.GSMDevice
{
    internal interface IGSMDeviceContext
    {
        void RaiseUserNotificationEvent(string message, string details);
        void RaiseSMSMessagePartReceivedEvent(SMSMessagePart messagePart);
        void RaiseSendResultEvent(int id, params bool[] success);
        void RaiseGotMessagesEvent(int id, List<SMSMessagePart> deviceMessages, int messagesOnDevice);
        void RaiseMessagesDeletedEvent(int id, List<SMSMessagePart> deletedMessages, List<SMSMessagePart> alreadyDeletedMessages, int messagesOnDevice);
        void RaiseSignalQualityEvent(ISignalQuality signalQuality);
        ITerminal Terminal { get; }
        ISignalQuality SignalQuality { get; set; }
        GSMDeviceState GSMDeviceState { get; }
        /// <summary>
        /// It takes the state the caller expects as current and the state to move to, and returns a
        /// bool.
        /// </summary>
        bool ChangeGSMDeviceState(GSMDeviceState currentState, GSMDeviceState newState);
        GSMDeviceInfo GSMDeviceInfo { get; }
        string PinCode { get; }
        GSMDeviceMemories GSMDeviceMemories { get; }
        PriorityQueue<ATEventPriority, ParsedATEvent> ATEventQueue { get; }
        DialerInfo DialerInfo { get; }
        void ReConnect();
        bool UseDialing { get; }
        void ClearATEventsOfType(Type eventType);
    }
}
