using System;
using System.Linq;
using LanriNia.Communicator.EmailEngine.MailService;
using LanriNia.Communicator.EmailEngine;
using LanriNia.Communicator.EmailEngine.Utilities;
using System.Threading;
using LanriNia.Communicator.Email.Properties;
using LanriNia.Communicator.Audio;
using LanriNia.Communicator.Utilities.DotNet;
using LanriNia.Communicator.Utilities;
using System.Windows.Forms;
using LanriNia.Communicator.Email.Utilities;

namespace LanriNia.Communicator.Email.Engine
{
    internal class UpAndDownLoadManager
    {
        
        internal delegate void ErrorHandler();

        internal event EventHandler<SendReceiveEmailInvokeTypeEventArgs> Started = delegate { };
        internal event EventHandler Ended;
        internal event ErrorHandler Error;

        /// <summary>
        /// Stop waits at most 20 seconds (20,000 ms) for a running send/receive to finish before
        /// returning anyway.
        /// </summary>
        private const int FinishEventTimeout = 1000 * 20;
        /// <summary>
        /// After a failed run the worker sleeps 13 seconds (13,000 ms) before firing Ended.
        /// </summary>
        private const int ExceptionFreezeTimeout = 1000 * 13;
        private bool _doSend;
        private bool _doReceive;
        private bool _newMessageWasSent;
        private bool _newMessageWasReceived;
        private bool _cancelled;
        private Folders _folders;
        private DownloadAccountant _downloadAccountant;

        private readonly UploadManager _uploadManager;
        private readonly DownloadManager _downloadManager;
        private readonly SuspendThreadEvent _finishExecutionEvent = new SuspendThreadEvent();
        private readonly object _tickLocker = new object();
        private readonly object _startedEndedLocker = new object();
        private ActionInvokeType _invokeType = ActionInvokeType.BackGround;

        private readonly System.Threading.Timer _startProcedureTimer;

        internal UpAndDownLoadManager(IMailService mailService)
        {
            _uploadManager = new UploadManager(mailService);
            _downloadManager = new DownloadManager(mailService);
            // Created disabled; Start triggers it once with dueTime 0 and no period, so each Start
            // produces exactly one run on a pool thread.
            _startProcedureTimer = new System.Threading.Timer(StartProcedureTimerTick, null, Timeout.Infinite, Timeout.Infinite);
        }

        private void StartProcedureTimerTick(object state)
        {
            OnStartProcedureTimer();
        }

        private string _errorMessageHeader;
        private string _errorMessageText;
        private bool _hasError = false;
        
        public bool HasError
        {
            get { return _hasError; }
        }

        public string ErrorMessageText
        {
            get { return _errorMessageText; }
        }

        public string ErrorMessageHeader
        {
            get { return _errorMessageHeader; }
        }
        
        internal bool DoSend
        {
            get { return _doSend; } 
            set { _doSend = value;} 
        }

        public bool DoReceive
        {
            get { return _doReceive; } 
            set { _doReceive = value; } 
        }

        /// <summary>
        /// The task lists' order: index 0 is sending when sending is enabled, and receiving then
        /// follows at index 1; without sending, receiving is at index 0.
        /// </summary>
        internal bool IsSendTask(int listIndex)
        {
            return DoSend && listIndex == 0;
        }

        internal bool IsReceiveTask(int listIndex)
        {
            return DoReceive && listIndex == (DoSend ? 1 : 0);
        }

        public bool Cancelled
        {
            get { return _cancelled; }
        }

        internal Folders Folders
        {
            get { return _folders; }
            set { _folders = value; }
        }

        internal DownloadAccountant DownloadAccountant
        {
            get { return _downloadAccountant; }
            set { _downloadAccountant = value; }
        }

        internal UploadManager UploadManager
        {
            get { return _uploadManager; }
        }

        internal DownloadManager DownloadManager
        {
            get { return _downloadManager; }
        }

        public bool NewMessagesWasSent
        {
            get { return _newMessageWasSent; }
        }

        public bool NewMessagesWasReceived
        {
            get { return _newMessageWasReceived; }
        }

        private bool _isInSendAndRecive;

        internal void Start(ActionInvokeType invokeType)
        {
            lock(_startedEndedLocker)
            {
                // Only one run at a time: a second Start while busy only raises Started with GUI
                // and does not queue another run.
                if (_isInSendAndRecive == false)
                {
                    _isInSendAndRecive = true;

                    // Error and cancel flags are cleared per run, but the sent/received flags keep
                    // their last values if a step is skipped.
                    _hasError = false;

                    _cancelled = false;

                    _uploadManager.Reset();
                    _downloadManager.Reset();
                    _invokeType = invokeType;
                    _startProcedureTimer.Change(0, Timeout.Infinite);
                }
                else
                {
                    // Fired under _startedEndedLocker so the busy state cannot change to idle
                    // between the check and the notification.
                    InvokeHelper.InvokeIfRequiredSynchronously(() => Started(this, new SendReceiveEmailInvokeTypeEventArgs(ActionInvokeType.GUI)));
                }
            }
            
        }

        internal void Stop()
        {
            if (_startProcedureTimer != null)
                _startProcedureTimer.Change(Timeout.Infinite, Timeout.Infinite);

            bool proceed = false;
            // Set before cancelling the managers so that a step not yet begun is skipped by the
            // _cancelled check.
            _cancelled = true;

            if (_uploadManager != null)
                _uploadManager.CancelUpload(ref proceed);
            if (_downloadManager != null)
                _downloadManager.CancelDownload(ref proceed);

            // OBS: The below code is meant to make sure that we dont stop the logonqueue with message before we finnish our actions
            // We usually end up here if we quit the communicator while it is connected (and before the user has read all message delta)
            _finishExecutionEvent.WaitOne(FinishEventTimeout);
        }

        /// <summary>
        /// Calls 1) UploadManager.StartUpload(...) and 2) DownloadManager.StartDownload(...).
        /// These methods will make the necessary calls to the MailService 
        /// </summary>
        private void OnStartProcedureTimer()
        {                      
            // Entered before anything else and left in the outer finally, so Stop's wait covers
            // the whole run, including the error sleep and Ended.
            _finishExecutionEvent.Enter();  // This is so that we can wait for the finishExecutionEvent in the Stop method and not close the Logonqueue
                                            // before we are finished handling our actions.
            try
            {
                // This will allow single instance client.
                if (Monitor.TryEnter(_tickLocker))
                {
                    try
                    {
                        // Started is raised synchronously, so handlers finish before the upload
                        // begins.
                        InvokeHelper.InvokeIfRequiredSynchronously(() => Started(this, new SendReceiveEmailInvokeTypeEventArgs(_invokeType)));
                        
                        // Upload runs before download; a cancel or OperationAbortedException
                        // during upload also skips the download.
                        UploadEmails(); // Sends the queued up messages from the MailQueue directory to the SMTP server.

                        DownloadEmails(); // Downloads new messages from the POP ore IMAP server.                       

                        // Generate audio notification
                        if(_downloadManager.NewMessagesWasReceived)
                        {
                            if (Settings.Default.PlaySoundOnNewMessages)
                            {
                                AudioHandlerSingleton.Instance.NotificationAudio.PlayFile(Settings.Default.SoundFileOnNewMessages, false, false);
                            }
                        }
                    }
                    finally
                    {
                        // This is to indicate to any user of this class that they must wait for the the EmailEngine to finish.
                        Monitor.Exit(_tickLocker);

                        // Sleep the thread for a while before we do the finnish invoke because we dont want spam the watchlist.
                        if (_hasError)
                            Thread.Sleep(ExceptionFreezeTimeout);

                        // This is to make sure that only one Ended event is fired, because we can end case all kind of exception during the action or even when we close/maximize the client during the action-parameters
                        // OBS: We must hold the lock while invoking, because otherwise we could be trying to start a new action while we are still invoking the Ended event
                        // OBS: This could fail if the Invoke on the form was called and we are stuck in a while loop
                        InvokeHelper.InvokeIfRequiredSynchronously(() =>
                        {
                        bool proceed = false;
                        // Monitor.Enter with a ref flag ensures the lock is released only if it
                        // was actually taken, even if an exception interrupts entering it.
                        try
                        {
                            Monitor.Enter(_startedEndedLocker, ref proceed);

                            // Cleared inside the same lock that Start uses, so a new Start cannot
                            // begin while Ended is still being raised.
                            _isInSendAndRecive = false; // Make sure it is set in the same place as the Ended event is fired
                            // Ended has no default handler, so this throws if nothing is
                            // subscribed.
                            Ended(this, EventArgs.Empty);
                        }
                        finally
                        {
                            // Make sure we release the lock if we got hold of it
                            if (proceed == true)
                                Monitor.Exit(_startedEndedLocker);
                        }
                        });
                    }
                }
            }
            finally
            {
                // Always left, even when TryEnter fails and no run takes place, so the Enter/Leave
                // pairs stay balanced.
                _finishExecutionEvent.Leave();
            }
        }

        private void DownloadEmails()
        {
            if (_doReceive && !_cancelled)
            {
                try
                {
                    _downloadManager.StartDownload(_folders, _downloadAccountant);
                    // Only updated after a successful download; a failed or aborted download
                    // leaves the previous value.
                    _newMessageWasReceived = _downloadManager.NewMessagesWasReceived;
                }
                catch (DownloadError de)
                {
                    _errorMessageHeader = de.ErrorMessage1;
                    _errorMessageText = de.ErrorMessage2;
                    // Also makes the worker sleep ExceptionFreezeTimeout before raising Ended.
                    _hasError = true; //Prohibits incrementation of the EmailCheckInterval timer. (in the frmMain)

                    // Error is only raised if there are subscribers, unlike Ended.
                    if (Error != null)
                        InvokeHelper.InvokeIfRequiredSynchronously(() => Error());
                }
                catch (OperationAbortedException)
                {
                    // An abort counts as a cancel, not an error, so no Error event and no delay
                    // follow.
                    _cancelled = true;
                }
            }
        }

        private void UploadEmails()
        {
            if (_doSend && !_cancelled)
            {
                try
                {
                    _uploadManager.StartUpload(_folders);
                    _newMessageWasSent = _uploadManager.NewMessagesIsSent;
                }
                catch (UploadError ue)
                {
                    _errorMessageHeader = ue.ErrorMessage1;
                    _errorMessageText = ue.ErrorMessage2;
                    // A later successful download in the same run does not clear this flag or the
                    // message text.
                    _hasError = true; //Prohibits incrementation of the EmailCheckInterval timer. (in the frmMain)
                    if (Error != null)
                        InvokeHelper.InvokeIfRequiredSynchronously(() => Error());
                }
                catch (OperationAbortedException)
                {
                    _cancelled = true;
                }
            }
        }
    }
}
