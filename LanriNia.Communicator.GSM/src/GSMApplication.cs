/*
 * Acts as the facade between callers and the GSM device logic: calls such as Connect, Dial or
 * SynchronizeInbox go to the current GSMApplicationState object, which can be swapped through the
 * internal GSMApplicationState property. Notifications from states, the message store and
 * LogFactory are not raised directly. They are packed into EventQueueElement entries on a shared
 * queue. A FormsBasedTimer tick drains that queue and raises the matching public event, so
 * subscribers run from the timer rather than from the code that reported the change. StateChange
 * is the exception and fires at once in the state setter.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

using LanriNia.Communicator.GSM.Configure;
using LanriNia.Communicator.GSM.Notifications;

using LanriNia.Communicator.GSMContracts;
using LanriNia.Communicator.GSMContracts.Utils;

namespace LanriNia.Communicator.GSM
{
    /// <summary>
    /// After Dispose, members that go through _state find it null and throw, so the instance cannot
    /// be used once disposed.
    /// </summary>
    public class GSMApplication : IGSMApplication, IDisposable
    {
        /// <summary>
        /// Connect passes this path to MessageStore.Load and Disconnect passes it to
        /// MessageStore.Save; it stays null until SettingsFilePath is set.
        /// </summary>
        string _settingsPath;

        private MessageStore _messageStore;
        private GSMApplicationState _state;
        /// <summary>
        /// Each tick runs _eventTimer_OnTick, which empties _eventQueue; CleanUp disables the timer
        /// and drops the reference.
        /// </summary>
        private GenericTimer _eventTimer = new FormsBasedTimer(50.0, true);
        /// <summary>
        /// The Raise methods and callbacks enqueue here and the tick handler dequeues, so entries
        /// are dispatched first-in, first-out.
        /// </summary>
        private readonly Queue<EventQueueElement<EventTypes>> _eventQueue = new Queue<EventQueueElement<EventTypes>>();
        private SynchronizationManager _synchManager;
        private AutodeleteSettings _autodeleteSettings;

        /// <summary>
        /// Tags queue entries; each value matches one public event, and its payload layout must
        /// match what the tick handler casts. For example, SynchronizeInboxResult carries object[]
        /// { id, count }, read back as el[0] and el[1]. A new value also needs a case in
        /// StringFromEventType, otherwise the tick throws before dispatching it.
        /// </summary>
        private enum EventTypes
        {
            NewMessageArrived,
            SynchronizeInboxResult,
            SynchronizDeletedMessagesResult,
            SendOutBoxResult,
            DeviceStateChanged,
            MessageFolderChanged,
            SignalQualityChanged,
            DialerInfoChanged,
            LogEventArrived,
            UserNotification
        }
        /// <summary>
        /// Raised synchronously from the GSMApplicationState setter; all the other events below are
        /// raised from the timer tick.
        /// </summary>
        public event GSMApplicationStateChangeHandler StateChange;
        public event NewMessageArrivedHandler NewMessageArrived;
        public event SynchronizeResultHandler SynchronizeResult;
        public event SynchronizeDeletedMessagesHandler SynchronizeDeletedMessagesResult;
        public event SendOutboxResultHandler SendOutboxResult;
        public event GSMContracts.DeviceStateChangeHandler DeviceStateChanged;
        public event MessageFolderChangedHandler MessageFolderChanged;
        public event GSMContracts.SignalQualityChangedHandler SignalQualityChanged;
        public event GSMContracts.DialerInfoChangedHandler DialerInfoChanged;
        public event LogHandler LogEvent;
        public event GSMContracts.UserNotificationHandler UserNotification;

        /// <summary>
        /// Starts in an ApplicationConfigureState and routes the store's folder changes, the timer
        /// tick and the static LogFactory event into this instance. autoSaveMessageStore is handed
        /// to MessageStore unchanged.
        /// </summary>
        public GSMApplication(bool autoSaveMessageStore)
        {
            _state = new ApplicationConfigureState(this);
            _messageStore = new MessageStore(autoSaveMessageStore);
            _messageStore.FolderChanged += GSMApplication_FolderChanged;

            _synchManager = new SynchronizationManager(this);

            _autodeleteSettings = new AutodeleteSettings(AutoDeleteMode.NoAutoDelete, 75, 25);

            _eventTimer.OnTick += _eventTimer_OnTick;

            // LogFactory's event is static, so this subscription feeds the library-wide log stream
            // into this instance's queue.
            LogFactory.LogFactoryEvent += LogFactory_LogFactoryEvent;
        }

        /// <summary>
        /// Runs CleanUp only when Dispose was not called, because Dispose suppresses finalization.
        /// </summary>
        ~GSMApplication()
        {
            CleanUp();
        }

        /// <summary>
        /// Can run more than once: each field is nulled after release, so a second call skips it.
        /// The timer is stopped first, so no further tick dispatches queued events while the
        /// manager and state are being disposed.
        /// </summary>
        private void CleanUp()
        {
            if (_eventTimer != null)
            {
                _eventTimer.Enabled = false;
                _eventTimer = null;
            }
            if (_synchManager != null)
            {
                _synchManager.Dispose();
                _synchManager = null;
            }
            if (_state != null)
            {
                _state.Dispose();
                _state = null;
            }

            // The store is only dropped here, neither saved nor disposed; Disconnect is the method
            // that saves it.
            _messageStore = null;
            _autodeleteSettings = null;
        }

        public void Dispose()
        {
            CleanUp();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Failures are swallowed silently, because logging a failure from inside the log-event
        /// handler could re-enter it.
        /// </summary>
        void LogFactory_LogFactoryEvent(LogItem logItem)
        {
            try
            {
                _eventQueue.Enqueue(new EventQueueElement<EventTypes>(EventTypes.LogEventArrived, logItem));
            }
            catch (Exception) { }
        }
        
        /// <summary>
        /// Store folder changes go through the queue like the state events; if enqueueing fails,
        /// the error is logged instead of propagating back into the store.
        /// </summary>
        void GSMApplication_FolderChanged(FolderType type)
        {
            try
            {
                _eventQueue.Enqueue(new EventQueueElement<EventTypes>(EventTypes.MessageFolderChanged, type));
            }
            catch (Exception e)
            {
                LogFactory.RaiseLogEvent("GSMApplictaion.FolderChanged", "Exception", e.Message, LogLevel.Error);
            }
        }

        #region IGSMApplication Members


        /// <summary>
        /// False when the current state holds no device.
        /// </summary>
        public bool GSMDeviceConnected
        {
            get
            {
                if (GSMDevice == null)
                {
                    return false;
                }
                return GSMDevice.Connected;
            }
        }

        /// <summary>
        /// Returns an empty string, not null, when there is no device or the device has no
        /// DeviceInfo.
        /// </summary>
        public string GSMDeviceModel
        {
            get
            {
                if (GSMDevice == null)
                {
                    return string.Empty;
                }
                if (GSMDevice.DeviceInfo == null)
                {
                    return string.Empty;
                }
                return GSMDevice.DeviceInfo.Model;
            }
        }

        /// <summary>
        /// Backing field for UseDialingWhenConnect; Connect passes its value to the state.
        /// </summary>
        private bool _callingEnabled = false;

        public bool UseDialingWhenConnect
        {
            get { return _callingEnabled; }
            // Each assignment notifies the state, even when the value is unchanged.
            set
            {
                _callingEnabled = value;
                _state.CallEnabledSettingChanged(_callingEnabled);
            }
        }

        /// <summary>
        /// Always reads false and ignores writes.
        /// </summary>
        public bool UseEchoCancelation
        {
            get { return false; }
            set
            {

            }
        }

        /// <summary>
        /// Null whenever the current state holds no device, which is why the properties above check
        /// it before use.
        /// </summary>
        internal IGSMDevice GSMDevice { get { return _state.GSMDevice; } }

        internal GSMApplicationState GSMApplicationState
        {
            get
            {
                return _state;
            }
            // Replaces the state without disposing the previous one, then raises StateChange at
            // once with the new state's type, bypassing the queue.
            set
            {
                _state = value;
                if (StateChange != null)
                    StateChange(_state.GSMApplicationStateType);
            }
        }

        public GSMApplicationStateType ApplicationState { get { return _state.GSMApplicationStateType; } }

        /// <summary>
        /// Always reads false and ignores writes.
        /// </summary>
        public bool LoggingEnabled
        {
            get { return false; }
            set
            {
            }
        }

        internal SynchronizationManager SynchronizationManager
        {
            get { return _synchManager; }
        }

        public AutodeleteSettings AutodeleteSettings { get { return _autodeleteSettings; } }

        #endregion

        #region IGSMApplication Members

        public IMessageStore MessageStore { get { return _messageStore; } }
        internal MessageStore MessageStoreObject { get { return _messageStore; } }

        #endregion
        #region IGSMApplication Members

        /// <summary>
        /// Read from the current state, so it can change when the state is replaced.
        /// </summary>
        public DeviceProber DeviceProber { get { return _state.DeviceProber; } }
        private GSMApplicationStateType GSMApplicationStateType { get { return _state.GSMApplicationStateType; } }

        /// <summary>
        /// Deactivates the current state while probing, then reactivates it and returns the
        /// prober's result unchanged. If ProbeForDevice throws, Activate is skipped and the state
        /// stays deactivated.
        /// </summary>
        public int SearchForDevice(IWin32Window owner)
        {
            Deactivate();
            int retVal = DeviceProber.ProbeForDevice(owner);
            Activate();
            
            return retVal;
        }

        #endregion

        #region IGSMApplication Members


        public ISignalQuality SignalQuality
        {
            get
            {
                if (GSMDevice == null)
                {
                    return null;
                }
                return GSMDevice.SignalQuality;
            }
        }


        public void ForgetPairedDevice()
        {
            throw new NotImplementedException();
        }


        #endregion


        #region File Paths

        public string SettingsFilePath
        {
            get { return _settingsPath; }
            set { _settingsPath = value; }
        }
        #endregion

        #region State Machine Events

        /// <summary>
        /// Packs message and details into an object array, which the tick hands to UserNotification
        /// as el[0] and el[1]. Every Raise method below only enqueues, so callers return before any
        /// subscriber runs.
        /// </summary>
        internal void RaiseUserNotification(string message,string details)
        {
            _eventQueue.Enqueue(new EventQueueElement<EventTypes>(EventTypes.UserNotification, new object[] { message,details }));
        }

        internal void RaiseNewMessageArrivedEvent(DeviceOriginatedSMSMessage wholeMessage)
        {
            _eventQueue.Enqueue(new EventQueueElement<EventTypes>(EventTypes.NewMessageArrived, wholeMessage));
        }

        /// <summary>
        /// The id and count reach SynchronizeResult subscribers on a later tick.
        /// </summary>
        internal void RaiseSynchronizedResult(int id,int count)
        {
            _eventQueue.Enqueue(new EventQueueElement<EventTypes>(EventTypes.SynchronizeInboxResult, new object[] { id, count }));
        }

        internal void RaiseSynchronizedDeletedResult(int id,int count)
        {
            _eventQueue.Enqueue(new EventQueueElement<EventTypes>(EventTypes.SynchronizDeletedMessagesResult,
                                                                  new object[] { id, count }));
        }

        /// <summary>
        /// Both arrays are queued as the same references, not copies; the tick casts them back to
        /// UserOriginatedSMSMessage[] and bool[].
        /// </summary>
        internal void RaiseSendOutboxResult(UserOriginatedSMSMessage[] messages, bool[] success)
        {
            _eventQueue.Enqueue(new EventQueueElement<EventTypes>(EventTypes.SendOutBoxResult, new object[] { messages, success }));
        }

        /// <summary>
        /// The order newState, transition, idle, details matches the casts of el[0] to el[3] in the
        /// tick.
        /// </summary>
        internal void RaiseDeviceStateChangedEvent(GSMDeviceStateType newState, DeviceConnectedTransition transition, bool idle, object details)
        {
            _eventQueue.Enqueue(new EventQueueElement<EventTypes>(EventTypes.DeviceStateChanged, new object[] { newState, transition, idle, details }));
        }

        internal void RaiseMessageFolderChangedEvent(FolderType folder)
        {
            _eventQueue.Enqueue(new EventQueueElement<EventTypes>(EventTypes.MessageFolderChanged, folder));
        }

        internal void RaiseSignalQualityChangedEvent(ISignalQuality signalQuality)
        {
            _eventQueue.Enqueue(new EventQueueElement<EventTypes>(EventTypes.SignalQualityChanged, signalQuality));
        }


        internal void RaiseDialerInfoChanged(DialerInfo info)
        {
            _eventQueue.Enqueue(new EventQueueElement<EventTypes>(EventTypes.DialerInfoChanged, info));
        }


        /// <summary>
        /// Keeps dequeuing until the queue is empty, so entries that a handler adds during this
        /// tick are dispatched in the same tick. An entry whose event has no subscriber is dequeued
        /// and dropped.
        /// </summary>
        void _eventTimer_OnTick()
        {
            try
            {
                while (_eventQueue.Count > 0)
                {
                    EventQueueElement<EventTypes> el = _eventQueue.Dequeue();
                    // Every non-log entry is logged at Major level before dispatch; log entries
                    // are not logged again, so one log item does not produce another.
                    if (el.Source != EventTypes.LogEventArrived)
                    {
                        LogFactory.RaiseLogEvent("GSMApplictaion.EventTimer_OnTick", StringFromEventType(el.Source), "", LogLevel.Major);
                    }
                    switch (el.Source)
                    {
                        case EventTypes.NewMessageArrived:
                            if (NewMessageArrived != null)
                                NewMessageArrived();
                            break;
                        case EventTypes.SynchronizeInboxResult:
                            if (SynchronizeResult != null)
                                SynchronizeResult((int)el[0], (int)el[1]);
                            break;
                        case EventTypes.SynchronizDeletedMessagesResult:
                            if (SynchronizeDeletedMessagesResult != null)
                                SynchronizeDeletedMessagesResult((int)el[0], (int)el[1]);
                            break;
                        case EventTypes.DeviceStateChanged:
                            if (DeviceStateChanged != null)
                                DeviceStateChanged((GSMDeviceStateType)el[0], (DeviceConnectedTransition)el[1], (bool)el[2], el[3]);
                            break;
                        case EventTypes.SendOutBoxResult:
                            if (SendOutboxResult != null)
                                SendOutboxResult((UserOriginatedSMSMessage[])el[0], (bool[])el[1]);
                            break;
                        case EventTypes.MessageFolderChanged:
                            if (MessageFolderChanged != null)
                                MessageFolderChanged((FolderType)el[0]);
                            break;
                        case EventTypes.SignalQualityChanged:
                            if (SignalQualityChanged != null)
                                SignalQualityChanged((ISignalQuality)el[0]);
                            break;
                        case EventTypes.DialerInfoChanged:
                            if (DialerInfoChanged != null)
                                DialerInfoChanged((DialerInfo)el[0]);
                            break;
                        case EventTypes.LogEventArrived:
                            if (LogEvent != null)
                                LogEvent((LogItem)el[0]);
                            break;
                        case EventTypes.UserNotification:
                            if (UserNotification != null)
                                UserNotification((string)el[0], (string)el[1]);
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                // An exception from a handler or a cast ends this tick. The entry being handled is
                // lost, and the remaining entries stay queued for the next tick. The error goes
                // straight to LogEvent instead of through the queue.
                if (LogEvent != null)
                    LogEvent(new LogItem("GSMApplication.EventTimer.OnTick", "Exception", e.Message, LogLevel.Error));
            }
        }

        /// <summary>
        /// Supplies the name used in the dispatch log; the deleted-messages value is reported with
        /// its full spelling. An unknown value throws ArgumentOutOfRangeException, which the tick's
        /// catch handles.
        /// </summary>
        private static string StringFromEventType(EventTypes eventType)
        {
            switch (eventType)
            {
                case EventTypes.NewMessageArrived:
                    return "NewMessageArrived";
                case EventTypes.SynchronizeInboxResult:
                    return "SynchronizeInboxResult";
                case EventTypes.SynchronizDeletedMessagesResult:
                    return "SynchronizeDeletedMessagesResult";
                case EventTypes.SendOutBoxResult:
                    return "SendOutBoxResult";
                case EventTypes.DeviceStateChanged:
                    return "DeviceStateChanged";
                case EventTypes.MessageFolderChanged:
                    return "MessageFolderChanged";
                case EventTypes.SignalQualityChanged:
                    return "SignalQualityChanged";
                case EventTypes.DialerInfoChanged:
                    return "DialerInfoChanged";
                case EventTypes.LogEventArrived:
                    return "LogEventArrived";
                case EventTypes.UserNotification:
                    return "UserNotification";
                default:
                    throw new ArgumentOutOfRangeException("eventType");
            }
        }

        #endregion
        /// <summary>
        /// Like the call methods below, this delegates to the current state, so its effect depends
        /// on which state is active.
        /// </summary>
        public void AnswerCall()
        {
            _state.AnswerCall();
        }


        public void Dial(string phoneNumber)
        {
            _state.Dial(phoneNumber);
        }


        public void HangUp()
        {
            _state.HangUp();
        }


        public DialerInfo DialerInfo
        {
            get { return _state.DialerInfo; }

        }


        public void Activate()
        {
            _state.Activate();
        }


        public void Deactivate()
        {
            _state.Deactivate();
        }


        /// <summary>
        /// Returns the id produced by the state; the outcome arrives later through
        /// SynchronizeResult, which carries an id and a count.
        /// </summary>
        public int SynchronizeInbox()
        {
            int syncId = _state.StartSynchronizeInbox();

            return syncId;
        }

        public void SynchronizeDeletedItems()
        {
            _state.SynchronizeDeletedItems();

        }


        /// <summary>
        /// Any id above zero connects with the dialing flag and then loads the message store from
        /// SettingsFilePath. Zero or a negative id, for example Connect(0), goes to Disconnect,
        /// which saves the store instead.
        /// </summary>
        public void Connect(int id)
        {
            if (id > 0)
            {
                _state.Connect(id, UseDialingWhenConnect);
                MessageStore.Load(_settingsPath);
            }
            else
            {
                Disconnect();
            }
        }


        public void ReConnect(int id)
        {
            Disconnect();
            DateTime start = DateTime.Now;
            // Pumps Windows messages for one second between disconnect and connect, so timer ticks
            // and UI messages keep being processed during the wait.
            while (DateTime.Now - start < TimeSpan.FromSeconds(1.0))
            {
                Application.DoEvents();
            }
            Connect(id);
        }


        public void SendOutbox()
        {
            _state.SendOutbox();
        }


        /// <summary>
        /// Removes the message from the store, then tells the synchronization manager that deleted
        /// items need resyncing.
        /// </summary>
        public void Delete(int index, FolderType folder)
        {
            _messageStore.Delete(index, folder);
            SynchronizationManager.ShouldResyncDeleted();
        }


        /// <summary>
        /// Saves the store before touching the device, so the store is written even when no device
        /// exists; the device call is skipped when the state holds none.
        /// </summary>
        public void Disconnect()
        {
            MessageStore.Save(_settingsPath);
            if (GSMDevice != null)
            {
                GSMDevice.Disconnect();
            }
        }

    }
}
