/*
 * Keeps the local message store in step with the phone through the GSM provider's events. A
 * Connected state or a new-message notice starts a delayed download, handed to
 * InvokeHelper.InvokeIfRequired; the download-completed event copies the messages into the store
 * and raises FolderUpdated. SendOutboxMessages chains tasks on one scheduler: switch the phone to
 * the outbox folder, send each outbox message oldest first while waiting for its upload event,
 * switch back to the inbox, then clear the busy flag. Two AutoResetEvents hand provider callbacks
 * to the waiting task, and _isBusy blocks a new send or a new-message download while work runs.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LanriNia.Communicator.GSM.BetulaEngine.GsmProvider;
using LanriNia.Communicator.GSM.BetulaEngine.Properties;
using LanriNia.Communicator.GSM.BetulaEngine.Utilities;
using LanriNia.Communicator.GSMContracts;
using LanriNia.Communicator.Utilities.DotNet;

#endregion

namespace LanriNia.Communicator.GSM.BetulaEngine
{
    internal class MessageHandler : IDisposable
    {
        private const string InboxFolderName = "inbox";
        /// <summary>
        /// Texts longer than this many characters are marked failed without being handed to the
        /// provider.
        /// </summary>
        private const int MaxMessageLenght = 4000;
        /// <summary>
        /// Default milliseconds to wait for the provider's upload event for each message.
        /// </summary>
        private const int MessageUploadWaitTimeOut = 10000;
        /// <summary>
        /// Default delay in milliseconds after the Connected state before the full download starts.
        /// </summary>
        private const int FirstDownloadAfterConnectWaitTime = 3000;
        private const int DownloadNewMessagetWaitTime = 2000;
        /// <summary>
        /// Milliseconds to wait for GsmFolderChanged after SetGsmFolder succeeds; unlike the other
        /// waits, the constructor cannot change it.
        /// </summary>
        private const int FolderChangedEventTimeOut = 20000;
        private const string OutboxFolderName = "outbox";

        private readonly IGsmProvider _gsmProvider;
        private readonly IBetulaApplication _betulaApplication;
        /// <summary>
        /// Set by GsmFolderChangedHandler and awaited in WaitForSetFolder.
        /// </summary>
        private readonly AutoResetEvent _folderChangedEvent;
        /// <summary>
        /// Set by OnMessageUploaded after it stores the result; awaited once per message in
        /// WaitForMessageUploadResult.
        /// </summary>
        private readonly AutoResetEvent _messageUploadEvent;
        private readonly IMessageStore _messageStore;
        /// <summary>
        /// Every background step in the send and download chains is queued on this scheduler.
        /// </summary>
        private readonly TaskScheduler _taskScheduler;
        private readonly int _messageUploadWaitTimeOut;
        private readonly int _firstDownloadAfterConnectWaitTime;
        private readonly int _downloadNewMessagetWaitTime;

        /// <summary>
        /// Written by OnMessageUploaded before the event is set and read after the wait; set to
        /// true again before each send.
        /// </summary>
        private bool _currentMessageUploadResult;
        /// <summary>
        /// Passed to the provider and to FolderUpdated to mark the first download after a connect;
        /// cleared once a download completes or is refused.
        /// </summary>
        private bool _firstDownloadAfterConnect;
        /// <summary>
        /// True while a started download or an outbox send is in progress.
        /// </summary>
        private bool _isBusy;

        /// <summary>
        /// Uses the default task scheduler and the constant wait times.
        /// </summary>
        public MessageHandler(IBetulaApplication application, IMessageStore messageStore, IGsmProvider gsmProvider)
            : this(application, messageStore, gsmProvider, TaskScheduler.Default, MessageUploadWaitTimeOut,
                FirstDownloadAfterConnectWaitTime, DownloadNewMessagetWaitTime)
        {
        }

        public MessageHandler(IBetulaApplication application, IMessageStore messageStore, IGsmProvider gsmProvider,
            TaskScheduler taskScheduler, int messageUploadWaitTimeOut, int firstDownloadAfterConnectWaitTime,
            int downloadNewMessagetWaitTime)
        {
            _betulaApplication = application;
            _firstDownloadAfterConnect = true;
            _messageStore = messageStore;
            _gsmProvider = gsmProvider;
            _taskScheduler = taskScheduler;
            _messageUploadWaitTimeOut = messageUploadWaitTimeOut;
            _firstDownloadAfterConnectWaitTime = firstDownloadAfterConnectWaitTime;
            _downloadNewMessagetWaitTime = downloadNewMessagetWaitTime;

            // These provider events drive every flow here: connection, download completion, upload
            // results, folder changes, new messages and send failures.
            _gsmProvider.ConnectionStatusChanged += ConnectionChangedHandler;
            _gsmProvider.MessageDownloadCompleted += OnMessageDownloadCompleted;
            _gsmProvider.MessageUpLoaded += OnMessageUploaded;
            _gsmProvider.GsmFolderChanged += GsmFolderChangedHandler;
            _gsmProvider.NewMessageArrived += NewMessageArrivedHandler;
            _gsmProvider.SendingMessageFailed += OnSendingMessageFailed;


            // Both events start unsignaled, so a wait ends only after a callback or a timeout.
            _messageUploadEvent = new AutoResetEvent(false);
            _folderChangedEvent = new AutoResetEvent(false);
        }

        /// <summary>
        /// Initialised with empty delegates so they can be raised without a null check.
        /// </summary>
        public event EventHandler<MessageHandlerFolderUpdatedEventArgs> FolderUpdated = delegate { };
        /// <summary>
        /// Carries each message's outcome after a send run, or null when the provider reports a
        /// send failure.
        /// </summary>
        public event EventHandler<ParameterizedEventArgs<Dictionary<ISMSMessage, bool>>> SendOutboxResult = delegate { };

        public IMessageStore MessageStore
        {
            get { return _messageStore; }
        }

        public void SendOutboxMessages()
        {
            LogEvent("SendOutboxMessages", string.Empty);

            if (!MessagesInOutBoxCanBeSent())
            {
                return;
            }
            // Set before the tasks start, so a second call made meanwhile is refused.
            _isBusy = true;

            // No continuation options are given, so each step runs even if the previous one
            // faulted; the inbox is still restored and _isBusy still cleared after an error.
            Task.Factory.StartNew(() =>
            {
                WaitForSetFolder(OutboxFolderName);
            }, CancellationToken.None, TaskCreationOptions.None, _taskScheduler).ContinueWith(t => SendOutboxAction(), _taskScheduler).ContinueWith(
                    t => WaitForSetFolder(InboxFolderName), _taskScheduler).ContinueWith(t => ResetBusyFlag(), _taskScheduler);
        }

        private bool MessagesInOutBoxCanBeSent()
        {
            // Checked before the busy flag, so an empty outbox logs that reason even while busy.
            if (OutboxIsEmpty())
            {
                LogEvent("SendOutboxMessages", "Outbox is empty, no message to send");
                return false;
            }

            if (_isBusy)
            {
                LogEvent("SendOutboxMessages", "IsBusy, messages not sent");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Called only after the provider accepted the message. On a successful upload, the message
        /// is stamped with local time and moved to Sent.
        /// </summary>
        private void AfterMessageSentStarted(ISMSMessage message, Dictionary<ISMSMessage, bool> sentMessages)
        {
            bool success = WaitForMessageUploadResult(_messageUploadWaitTimeOut);
            if (success)
            {
                message.TimeStamp = DateTime.Now;
                _messageStore.MoveFromOutboxToSent(message);
                LogSentResult(message, "SUCCESS");
                sentMessages.Add(message, true);
            }
            else
            {
                LogSentResult(message, "FAILED");
                sentMessages.Add(message, false);
            }
        }

        #region Event handlers

        private void ConnectionChangedHandler(object sender, ConnectionStateEventArgs e)
        {
            // Only the Connected state triggers work, and the download starts after the connect
            // delay.
            if (e.State == ConnectionState.Connected)
            {
                LogEvent("Download All Messages From Phone After Connect", string.Empty);
                Task.Factory.StartNew(WaitBeforeStartingMessageDownLoadAfterConnect, CancellationToken.None,
                                      TaskCreationOptions.None, _taskScheduler).ContinueWith(
                        t => DownloadAllMessagesFromPhoneAfterConnect(), _taskScheduler);
            }
        }

        private void DownloadAllMessagesFromPhoneAfterConnect()
        {
            // When Utils.CheckIsIphone matches the paired device name, no download starts; the
            // first-download flag is only cleared.
            if (!Utils.CheckIsIphone(_gsmProvider.GetPairedDeviceName()))
            {
                _firstDownloadAfterConnect = true;
                InvokeHelper.InvokeIfRequired(StartMessageDownload);
            }
            else
            {
                _firstDownloadAfterConnect = false;
            }
        }

        private void StartMessageDownload()
        {
            // If the provider accepts, _isBusy stays set until OnMessageDownloadCompleted. If it
            // refuses, FolderUpdated is raised at once, so listeners are notified either way.
            if (_gsmProvider.StartDownloadingMessages(_firstDownloadAfterConnect))
            {
                _isBusy = true;
                LogEvent("ConnectionChangedHandler", "Not iPhone StartDownloadingMessages()");
            }
            else
            {
                _isBusy = false;
                FolderUpdated(this, new MessageHandlerFolderUpdatedEventArgs(_firstDownloadAfterConnect));
                _firstDownloadAfterConnect = false;
                LogEvent("ConnectionChangedHandler",
                         "Not iPhone StartDownloadingMessages(), StartDownloadingMessages return false");
            }
        }

        private void WaitBeforeStartingMessageDownLoadAfterConnect()
        {
            Thread.Sleep(_firstDownloadAfterConnectWaitTime);
        }

        private void WaitBeforeStartingMessageDownAfterNewMessage()
        {
            Thread.Sleep(_downloadNewMessagetWaitTime);
        }

        private void OnMessageDownloadCompleted(object sender, EventArgs e)
        {
            // Every downloaded message goes into the store; FolderUpdated then reports the
            // first-download flag before that flag is cleared.
            List<ISMSMessage> downloadedMessages = _gsmProvider.GetAllDownloadedMessages();

            downloadedMessages.ForEach((m) => { _messageStore.AddMessage(m); });
            LogEvent("OnMessageDownloadCompleted", "Downloaded messages count: " + downloadedMessages.Count);
            _isBusy = false;
            FolderUpdated(this, new MessageHandlerFolderUpdatedEventArgs(_firstDownloadAfterConnect));
            _firstDownloadAfterConnect = false;
        }

        private void GsmFolderChangedHandler(object sender, EventArgs e)
        {
            _folderChangedEvent.Set();
        }

        private void OnMessageUploaded(object sender, ParameterizedEventArgs<bool> e)
        {
            // Stored before the event is set, so the waiting sender reads this upload's value.
            _currentMessageUploadResult = e.Value;
            _messageUploadEvent.Set();
        }

        private void OnSendingMessageFailed(object sender, ParameterizedEventArgs<bool> e)
        {
            // A false value raises SendOutboxResult with null instead of a dictionary, so
            // subscribers have to handle null.
            if (!e.Value)
            {
                InvokeHelper.InvokeIfRequired(() =>
                                               SendOutboxResult(this,
                                                                new ParameterizedEventArgs<Dictionary<ISMSMessage, bool>>
                                                                    (null)));
            }
        }

        private void ResetBusyFlag()
        {
            _isBusy = false;
        }

        private void NewMessageArrivedHandler(object sender, EventArgs e)
        {
            // Skips while a download or the outbox send is running (_isBusy), so no download runs
            // in the middle of a send. At other times a download is scheduled after the delay.
            if (_isBusy)
            {
                LogEvent("NewMessageArrivedHandler", "Message received while downloading");
                return;
            }

            // Waits the new-message delay before starting the download.
            Task.Factory.StartNew(WaitBeforeStartingMessageDownAfterNewMessage, CancellationToken.None, TaskCreationOptions.None, _taskScheduler).
                ContinueWith(t => DownloadNewMessage(), _taskScheduler);
        }

        private void DownloadNewMessage()
        {
            InvokeHelper.InvokeIfRequired(StartMessageDownload);
        }

        #endregion

        private bool OutboxIsEmpty()
        {
            return _messageStore.Count(FolderType.Outbox) == 0;
        }

        private void SendOutboxAction()
        {
            // Copied first so the loop works on a snapshot while sent messages are moved out of
            // the outbox.
            var messages = new List<ISMSMessage>(_messageStore.GetMessages(FolderType.Outbox));
            var sentMessages = new Dictionary<ISMSMessage, bool>();

            // Oldest first; each send blocks until its upload event or the timeout, so messages go
            // out one at a time.
            foreach (ISMSMessage message in messages.OrderBy((m) => m.TimeStamp))
            {
                SendMessage(message, sentMessages);
            }

            // Raised once after the whole outbox, with one entry per message: true only if it was
            // moved to Sent.
            InvokeHelper.InvokeIfRequired(() => SendOutboxResult(this, new ParameterizedEventArgs<Dictionary<ISMSMessage, bool>>(sentMessages)));
        }

        private void SendMessage(ISMSMessage message, Dictionary<ISMSMessage, bool> sentMessages)
        {
            // Reset before each send so a stale result or signal from an earlier message is not
            // read for this one.
            _currentMessageUploadResult = true;
            _messageUploadEvent.Reset();
            // For example, a 4001-character text is recorded as false and never reaches the
            // provider.
            if (message.Text.Length > MaxMessageLenght)
            {
                sentMessages.Add(message, false);
                LogEvent("SendOutboxMessages", "Sending failed messages to long: " + message.Text.Length);
            }
            else if (_gsmProvider.SendMessage(message))
            {
                AfterMessageSentStarted(message, sentMessages);
            }
            else
            {
                sentMessages.Add(message, false);
            }
        }

        private bool WaitForMessageUploadResult(int waitTimeOut)
        {
            // WaitOne returns false on timeout; with the default 10000 ms, no upload event within
            // 10 seconds counts as a failure.
            bool timedOut = !_messageUploadEvent.WaitOne(waitTimeOut);
            if (timedOut)
            {
                LogEvent("WaitForMessageUploadResult", "Timed out");
                return false;
            }
            return _currentMessageUploadResult;
        }

        private void WaitForSetFolder(string folderName)
        {
            // Reset before the request so only a folder change after this call ends the wait; a
            // refused request or a timeout is only logged, and the chain goes on.
            _folderChangedEvent.Reset();
            if (!_gsmProvider.SetGsmFolder(folderName))
            {
                LogEvent("SetGsmFolder", "SetGsmFolder returned false: " + folderName);
            }
            else
            {
                LogEvent("SetGsmFolder", "SetGsmFolder returned true: " + folderName);
                if (!_folderChangedEvent.WaitOne(FolderChangedEventTimeOut))
                {
                    LogEvent("WaitForSetFolder", "Timed out");
                }
            }
        }

        private void LogEvent(string source, string message)
        {
            _betulaApplication.UpdateLogHandler(@"BetulaMessageHandler: " + source, message);
        }

        private void LogSentResult(ISMSMessage message, string result)
        {
            _betulaApplication.UpdateLogHandler("BetulaMessageHandler: SendOutboxAction",
                                                "Message sent ID:" + message.ID + "Number: " +
                                                message.PhoneNumber + " " + result);
        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        /// <summary>
        /// Only the two wait handles are released; the finalizer path, with disposing false, does
        /// nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                _messageUploadEvent.Dispose();
                _folderChangedEvent.Dispose();
            }
        }
    }
}
