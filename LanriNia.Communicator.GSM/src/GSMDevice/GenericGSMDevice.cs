/*
 * Acts as the device front end and as the context shared by its state objects. Lines reported by
 * the terminal are matched on their header, parsed into typed events and pushed onto a priority
 * queue, after which the current state is told that an event arrived. Public commands are
 * forwarded to the current state object. States replace themselves through ChangeGSMDeviceState,
 * which accepts the change only from the current state, disposes the old one and raises
 * StateChange. Asynchronous operations return an ID taken before dispatch, and the Raise methods
 * let states report results and notifications back to subscribers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.GSM.ATLib;
using LanriNia.Communicator.GSM.Utils;
using LanriNia.Communicator.GSMContracts;
using LanriNia.Communicator.GSMContracts.Utils;
using LanriNia.Communicator.GSM.Terminal;

namespace LanriNia.Communicator.GSM.GSMDevice
{
    internal class GenericGSMDevice : IGSMDevice, IDisposable, IGSMDeviceContext
    {
        // Variables
        private ITerminal _terminal;
        /// <summary>
        /// Never null until CleanUp runs; ChangeGSMDeviceState is the only member that replaces it,
        /// apart from CleanUp clearing it.
        /// </summary>
        private GSMDeviceState _state;
        private GSMDeviceInfo _gsmDeviceInfo;
        private GSMDeviceMemories _gsmDeviceMemories;
        private readonly DialerInfo _dialerInfo;
        private string _pinCode = string.Empty;
        /// <summary>
        /// Shared with the states through ATEventQueue; ParsedATEvent.GetPriority decides each
        /// event's priority, and states peek or pop it.
        /// </summary>
        private PriorityQueue<ATEventPriority, ParsedATEvent> _atEventQueue = new PriorityQueue<ATEventPriority, ParsedATEvent>(ParsedATEvent.GetPriority);
        /// <summary>
        /// One parser instance per event kind, reused for every matching line the terminal reports.
        /// </summary>
        private readonly SMSDeliverStoredIntoMEOrTA _smsDeliverEventType = new SMSDeliverStoredIntoMEOrTA();
        private readonly SignalQualityEvent _signalQualityEventType = new SignalQualityEvent();
        private readonly RingEvent _ringEventType = new RingEvent();
        private readonly CRingEvent _cRingEventType = new CRingEvent();
        private readonly NoCarrierEvent _noCarrierEvent = new NoCarrierEvent();
        private readonly CallingLineIdentificationEvent _callingLineIdentificationEvent = new CallingLineIdentificationEvent();
        private ISignalQuality _signalQuality = new SignalQuality(0);

        // Events
        public event DeviceStateChangeHandler StateChange;
        public event ATEventReceivedHandler ATEventReceived;
        public event SMSMessagePartReceivedEventHandler SMSMessagePartRecieved;
        public event GotDeviceMessagesHandler GotDeviceMessages;
        public event DeviceMessagesDeletedHandler DeviceMessagesDeleted;
        public event SendResultHandler MessagesSendt;
        public event SignalQualityChangedHandler SignalQualityChanged;
        public event UserNotificationHandler UserNotification;
        public event DialerInfoChangedHandler DialerInfoChanged;

        // Construction
        internal GenericGSMDevice()
        {
            _terminal = new SaxVB6Terminal();
            _terminal.ATEvent +=new ATEventHandler(_terminal_ATEvent);

            _gsmDeviceInfo = new GSMDeviceInfo();
            _gsmDeviceMemories = new GSMDeviceMemories();

            _dialerInfo = new DialerInfo();
            _dialerInfo.Changed += new DialerInfo.ChangedHandler(_dialerInfo_Changed);

            // Every device starts in the port-not-opened state; Connect then asks that state to
            // open the port.
            _state = new GSMDevicePortNotOpenedState(this);
            // The queue is handed this formatter for priority values.
            _atEventQueue.FormatPriority = StringFromATEventPriority;
        }

        private string StringFromATEventPriority(ATEventPriority priority)
        {
			switch (priority)
			{
				case LanriNia.Communicator.GSM.ATLib.ATEventPriority.HIGH:
					return "High";
				case LanriNia.Communicator.GSM.ATLib.ATEventPriority.LOW:
					return "Low";
				case LanriNia.Communicator.GSM.ATLib.ATEventPriority.NORMAL:
					return "Normal";
				default:
					// Any priority outside HIGH, LOW and NORMAL throws instead of formatting to an
					// empty label.
					throw new ArgumentOutOfRangeException(string.Format("Unsupported ATEventPriority value: '{0}'", priority));
			}
        }

        public void Dispose()
        {
            // SuppressFinalize follows CleanUp so the finalizer does not run it a second time.
            CleanUp();
            GC.SuppressFinalize(this);
        }

        ~GenericGSMDevice()
        {
            CleanUp();
        }

        // Destruction
        void CleanUp()
        {
            // The null checks let a second CleanUp call skip objects already released.
            if (_state != null)
            {
                _state.Dispose();
                _state = null;
            }
            if (_terminal != null)
            {
                _terminal.Dispose();
                _terminal = null;
            }
            _gsmDeviceInfo = null;
            _gsmDeviceMemories = null;
            _atEventQueue = null;
        }

        private void _terminal_ATEvent(string header, string eventLine)
        {
            try
            {
                LogFactory.RaiseLogEvent("GenericGSMDevice", "ATEvent", string.Format("{0}: {1}", header, eventLine), LogLevel.Minor);
                // Headers are matched literally, so "+CRING: " and "+CLIP: " must arrive with
                // their trailing colon and space, while "+CMTI" and "+CSQ" must not have them.
                switch (header)
                    {
                        case "+CMTI":
                            _atEventQueue.Push(_smsDeliverEventType.Parse(eventLine));
                            break;
                        case "+CSQ":
                            _atEventQueue.Push(_signalQualityEventType.Parse(eventLine));
                            break;
                        case "RING":
                            _atEventQueue.Push(_ringEventType.Parse(eventLine));
                            break;
                        case "+CRING: ":
                            _atEventQueue.Push(_cRingEventType.Parse(eventLine));
                            break;
                        case "NO CARRIER":
                            _atEventQueue.Push(_noCarrierEvent.Parse(eventLine));
                            break;
                        case "+CLIP: ":
                            _atEventQueue.Push(_callingLineIdentificationEvent.Parse(eventLine));
                            break;
                        default:
                            // Ignore commands
                            break;
                    }

                // Subscribers and the current state are notified for every line, including headers
                // that were not queued.
                if (ATEventReceived != null)
                    ATEventReceived(eventLine);
                _state.ATEventEnqued();
            }
            catch (Exception e)
            {
                // Parse or handler exceptions are logged and swallowed, so they never propagate
                // back into the terminal's event callback.
                LogFactory.RaiseLogEvent("GenericGSMDevice.ATEvent", "Exception", e.Message, LogLevel.Error);
            }
        }

        public bool UseDialing
        {
            get { return _useDialing; }
            set { _useDialing = value; }
        }
        private bool _useDialing;

        // Properties
        public GSMDeviceInfo DeviceInfo
        {
            get { return _gsmDeviceInfo; }
        }

        public ISignalQuality SignalQuality
        {
            get { return _signalQuality; }
            set { _signalQuality = value; }
        }

        public int MemoryCapacity
        {
            get 
            {
                // When MT memory is supported its capacity alone is reported; otherwise SM and ME
                // are summed. For example, SM 30 and ME 100 give 130, and neither supported gives
                // 0.
                if (_gsmDeviceMemories.SupportsMemory1("MT"))
                    return _gsmDeviceMemories["MT"].Capacity;
                else
                {
                    int capacity = 0;
                    if(_gsmDeviceMemories.SupportsMemory1("SM"))
                        capacity = _gsmDeviceMemories["SM"].Capacity;
                    if (_gsmDeviceMemories.SupportsMemory1("ME"))
                        capacity += _gsmDeviceMemories["ME"].Capacity;
                    return capacity;
                }
            }
        }

        public int MemoryUsage
        {
            get 
            {
                // Same choice as MemoryCapacity, applied to used slots: MT alone, or SM plus ME.
                if (_gsmDeviceMemories.SupportsMemory1("MT"))
                    return _gsmDeviceMemories["MT"].Used;
                else
                {
                    int used = 0;
                    if (_gsmDeviceMemories.SupportsMemory1("SM"))
                        used = _gsmDeviceMemories["SM"].Used;
                    if (_gsmDeviceMemories.SupportsMemory1("ME"))
                        used += _gsmDeviceMemories["ME"].Used;
                    return used;
                }
            }
        }

        public bool Connected
        {
            get { return _state.Connected; }
        }

        public bool Idle
        {
            get { return _state.Idle;}
        }

        public GSMDeviceStateType CurrentState
        {
            get { return _state.StateType; }
        }

        public DialerInfo DialerInfo
        {
            get { return _dialerInfo; }
        }

        public PriorityQueue<ATEventPriority, ParsedATEvent> ATEventQueue
        {
            get { return _atEventQueue; }
        }

        public GSMDeviceState GSMDeviceState
        {
            get { return _state; }
        }

        public bool ChangeGSMDeviceState(GSMDeviceState currentState, GSMDeviceState newState)
        {
            // A state that has already been replaced loses here: the new state is disposed and
            // false is returned. So if two transitions start from the same old state, only the
            // first takes effect.
            if (currentState != _state)
            {
                LogFactory.RaiseLogEvent("GSMDevice.ChangeGSMDeviceState", "Invalid attempt to set state", currentState + "->" + newState, LogLevel.Error);
                newState.Dispose();
                return false;
            }

            // The connected flag is compared before the old state is disposed. For example,
            // leaving CallInProgress (Connected true) for a state whose Connected is false reports
            // ConnectedToDisconnected.
            DeviceConnectedTransition connectedTransition = DeviceConnectedTransition.NoTransition;
            if (!_state.Connected && newState.Connected)
                connectedTransition = DeviceConnectedTransition.DisconnectedToConnected;
            else if (_state.Connected && !newState.Connected)
                connectedTransition = DeviceConnectedTransition.ConnectedToDisconnected;

            // The outgoing state is disposed before the swap, so its timers and handlers stop
            // before subscribers hear about the new state.
            _state.Dispose();
            _state = newState;
            if (StateChange != null)
                StateChange(_state.StateType, connectedTransition, 
                            _state.Idle, _state.Details);

            LogFactory.RaiseLogEvent("GenericGSMDevice.ChangeState", "State changed to", _state.ToString(), LogLevel.Major);
            return true;
        }

        public ITerminal Terminal
        {
            get { return _terminal; }
        }

        public GSMDeviceInfo GSMDeviceInfo
        {
            get { return _gsmDeviceInfo; }
        }

        public string PinCode
        {
            get { return _pinCode; }
            set { _pinCode = value; }
        }

        // Methods
        public bool WaitForIdle(TimeSpan timeOut)
        {
            // Polls every 50 ms and pumps the Windows message loop in between, so handlers
            // dispatched through that loop can move the state while the caller blocks. Idle is
            // first checked after one sleep, and false is returned once the timeout has elapsed.
            DateTime start = DateTime.Now;
            Application.DoEvents();
            while (timeOut.CompareTo(DateTime.Now.Subtract(start)) >= 0)
            {
                System.Threading.Thread.Sleep(50);
                Application.DoEvents();
                if (_state.Idle) return true;
            }
            return false;
        }

        // Events
        public void RaiseSMSMessagePartReceivedEvent(SMSMessagePart messagePart)
        {
            if (SMSMessagePartRecieved != null)
                SMSMessagePartRecieved(messagePart);
        }
        public void RaiseSendResultEvent(int id, params bool[] success)
        {
            if (MessagesSendt != null)
                MessagesSendt(id, success);
        }

        public void RaiseUserNotificationEvent(string message, string details)
        {
            if (UserNotification != null)
                UserNotification(message, details);
        }

        public void RaiseGotMessagesEvent(int id, List<SMSMessagePart> deviceMessages, int messagesOnDevice)
        {
            if (GotDeviceMessages != null)
                GotDeviceMessages(id, deviceMessages, messagesOnDevice);
        }

        public void RaiseMessagesDeletedEvent(int id, List<SMSMessagePart> deletedMessages, List<SMSMessagePart> alreadyDeletedMessages, int messagesOnDevice)
        {
            if (DeviceMessagesDeleted != null)
                DeviceMessagesDeleted(id, deletedMessages, alreadyDeletedMessages, messagesOnDevice);
        }

        public void RaiseSignalQualityEvent(ISignalQuality signalQuality)
        {
            // The value is stored before the event fires, so handlers that read SignalQuality see
            // the new value.
            _signalQuality = signalQuality;
            if (SignalQualityChanged != null)
                SignalQualityChanged(_signalQuality);
        }

        private void _dialerInfo_Changed()
        {
            try
            {
                // Subscriber exceptions are logged here instead of reaching the DialerInfo code
                // that raised Changed.
                if (DialerInfoChanged != null)
                    DialerInfoChanged(_dialerInfo);
            }
            catch (Exception e)
            {
                LogFactory.RaiseLogEvent("GenericGSMDevice.DialerInfoChanged", "Exception", e.Message, LogLevel.Error);
            }
        }

        // Commands
        public void Answer()
        {
            _state.Answer();
        }

        public void Connect(int port)
        {
            // The port is remembered so ReConnect can reopen it later.
            _gsmDeviceInfo.ComPort = port;
            _state.OpenPort(port);
        }

        public void ReConnect()
        {
            // Special treatment of this command..
            _terminal.ClosePort();
            // Passing _state as the current state always satisfies the check in
            // ChangeGSMDeviceState, so this forces the port-not-opened state whatever state was
            // active.
            ChangeGSMDeviceState(_state, new GSMDevicePortNotOpenedState(this));
            System.Threading.Thread.Sleep(1000);
            // Reopens the port stored by the last Connect call after a one-second pause following
            // the close.
            _state.OpenPort(_gsmDeviceInfo.ComPort);
        }

        public void Disconnect()
        {
            _state.Disconnect();
        }

        public void Dial(string phoneNumber)
        {
            _state.Dial(phoneNumber);
        }

        public int StartGetDeviceMessages()
        {
            // The ID is allocated before dispatch and passed to the state, so the caller can match
            // it against the ID carried by later result events.
            int id = OperationID.Instance.NextID();
            _state.StartGetDeviceMessages(id);
            return id;
        }

        public void Hangup()
        {
            _state.Hangup();
        }

        public void Initialize()
        {
            _state.Initialize();
        }

        public int Send(params UserOriginatedSMSMessage[] messages)
        {
            int id = OperationID.Instance.NextID();
            _state.Send(id, messages);
            return id;
        }

        public int DeleteDeviceMessages(ICollection<SMSMessagePart> messageParts, int countOfOldest)
        {
            int id = OperationID.Instance.NextID();
            _state.DeleteDeviceMessages(id, messageParts, countOfOldest);
            return id;
        }

        public GSMDeviceMemories GSMDeviceMemories
        {
            get { return _gsmDeviceMemories; }
        }

        public void ClearATEventsOfType(Type t)
        {
            // Iterate the list in reverse order
            for (int i = _atEventQueue.Count - 1; i >= 0; i--)
            {
                // The loop walks from the end so that RemoveAt does not shift indices not yet
                // visited. Types must match exactly, so subclasses are kept. For example, [Ring,
                // Csq, Ring] cleared of Ring removes index 2, keeps index 1 and removes index 0,
                // leaving [Csq].
                Type actual = _atEventQueue.GetAt(i).GetType();
                if (t.Equals(actual))
                    _atEventQueue.RemoveAt(i);
            }
        }
    }
}
