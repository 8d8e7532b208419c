/*
 * Contract for a GSM phone application that consumers control through methods and observe through
 * events and read-only properties. The methods cover activation, device search, connection and
 * reconnection, calls, and message work such as inbox synchronization, deleted-item
 * synchronization, outbox sending and deletion. The outcomes of synchronization and outbox sending
 * are reported through events: synchronization handlers receive an int id and a count, and outbox
 * handlers receive the messages with success flags. Stored messages are reached through the
 * IMessageStore returned by MessageStore.
 */
using System;
using System.Windows.Forms;

namespace LanriNia.Communicator.GSMContracts
{
    /// <summary>
    /// Extends IDisposable, so callers must dispose an implementation when they are done with it.
    /// </summary>
    public interface IGSMApplication : IDisposable
    {
        #region events

        event GSMApplicationStateChangeHandler StateChange;
        event DeviceStateChangeHandler DeviceStateChanged;
        event NewMessageArrivedHandler NewMessageArrived;
        event SynchronizeResultHandler SynchronizeResult;
        event SynchronizeDeletedMessagesHandler SynchronizeDeletedMessagesResult;
        event SendOutboxResultHandler SendOutboxResult;
        event MessageFolderChangedHandler MessageFolderChanged;
        event SignalQualityChangedHandler SignalQualityChanged;
        event DialerInfoChangedHandler DialerInfoChanged;
        event LogHandler LogEvent;
        event UserNotificationHandler UserNotification;

        #endregion

        #region methods

        void Activate();
        void Deactivate();
        int SearchForDevice(IWin32Window owner);
        void Connect(int id);
        void ReConnect(int id);
        void Disconnect();
        void AnswerCall();
        void Dial(string phoneNumber);
        void HangUp();
        /// <summary>
        /// Returns an int, and SynchronizeResult handlers also receive an int id together with the
        /// count.
        /// </summary>
        int SynchronizeInbox();
        void SynchronizeDeletedItems();
        void SendOutbox();
        /// <summary>
        /// Takes the same index-and-folder arguments as IMessageStore.Delete.
        /// </summary>
        void Delete(int index, FolderType folder);
        void ForgetPairedDevice();

        #endregion

        #region properties

        bool GSMDeviceConnected{get;}
        string GSMDeviceModel{get;}
        bool UseDialingWhenConnect { get; set; }
        bool UseEchoCancelation { get; set; }
        GSMApplicationStateType ApplicationState{get;}
        /// <summary>
        /// ISignalQuality.
        /// </summary>
        ISignalQuality SignalQuality { get; }
        bool LoggingEnabled { get; set; }
        string SettingsFilePath { get; set; }
        /// <summary>
        /// MessageStore
        /// </summary>
        IMessageStore MessageStore { get; }
        /// <summary>
        /// AutodeleteSettings. 
        /// </summary>
        AutodeleteSettings AutodeleteSettings { get; }
        /// <summary>
        /// DialerInfo
        /// </summary>
        DialerInfo DialerInfo { get; }

        #endregion
    }
}
