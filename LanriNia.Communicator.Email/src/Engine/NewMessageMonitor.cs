using System;
using System.Threading;
using LanriNia.Communicator.EmailEngine.MailService;
using LanriNia.Communicator.Email.Properties;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.Utilities.DotNet;
using System.Collections.Generic;

namespace LanriNia.Communicator.Email.Engine
{

    /// <summary>
    /// A wrapper around the <see cref="EmailEngine.MailService.IMailService"/> class that monitors asynchronously for messages waiting at the server.
    /// </summary>
    internal class NewMessageMonitor
    {

        #region Constructor

        public NewMessageMonitor(IMailService mailService, DownloadAccountant downloadAccountant)
        {
            _mailService = mailService;
            // Both due time and period are infinite, so the timer stays idle until Start arms it.
            _timer = new Timer(TimerTick, null, Timeout.Infinite, Timeout.Infinite);
            _downloadAccountant = downloadAccountant;
        }
        #endregion

        #region Events

        public delegate void NewMessagesWaitingEventHandler(int nCount);
        public event NewMessagesWaitingEventHandler NewMessagesWaiting;

        #endregion

        #region Properties

        /// <summary>
        /// True if the monitor is busy checking for email at the remote server.
        /// </summary>
        public bool IsChecking
        {
            get
            {
                return _isChecking;
            }

        }

        /// <summary>
        /// The textual description of status.
        /// </summary>
        public string StatusText
        {
            get
            {
                if (_isChecking)
                {
                    return Resources.NewMessageMonitorCheckingForEmail;
                }
                else
                {
                    return Resources.NewMessageMonitorIdle;
                }
            }

        }


        #endregion

        #region Member fields

        private readonly IMailService _mailService;
        private readonly Timer _timer;
        private bool _isChecking;
        private readonly DownloadAccountant _downloadAccountant;

        #endregion

        #region Methods

        /// <summary>
        /// Runs on a timer thread once a minute and checks only when the configured number of
        /// minutes has passed and no download was refused this session.
        /// </summary>
        private void TimerTick(object state)
        {
            TimeSpan minutesSinceLastCheck = DateTime.Now.Subtract(Session.Default.LastTimeCheckedForEmail);
            if (minutesSinceLastCheck.TotalMinutes >= Settings.Default.PerformAutomaticDownloadCheckEveryMinutes && !Settings.Default.HasRefusedDownloadInThisSession)
            {
                DoCheck();
            }
        }

        /// <summary>
        /// Starts the monitoring.
        /// </summary>
        internal void Start()
        {
            // The timer ticks every 60000 ms (one minute), and TimerTick applies the configured
            // interval. If automatic checking is off, the timer is left stopped.
            if (Settings.Default.PerformAutomaticDownloadCheck)
                _timer.Change(60000, 60000);
        }

        /// <summary>
        /// Stops the timer.
        /// </summary>
        internal void Stop()
        {
            if (_timer != null)
                _timer.Change(Timeout.Infinite, Timeout.Infinite);
        }

        /// <summary>
        /// Use this whenever the timer interval changes.
        /// </summary>
        public void ResetTimer()
        {
            // Stopping first means that a disabled automatic check leaves the timer stopped.
            Stop();
            Start();
        }

        /// <summary>
        /// Checks the waiting list on the remote server for new messages waiting and updates the <see cref="DownloadAccountant"/> accordingly, that is raises the <see cref="NewMessagesWaiting"/> event if the new message list contains messages not yet downloaded;
        /// </summary>
        private void DoCheck()
        {
            // Skips the tick while an earlier check is still running.
            if (_isChecking)
                return;
            try
            {
                if (!EmailDocument.IsSendReceivedConfigured())
                    return;
                _isChecking = true;
                // Stamped before the server call, so a failed call still waits a full interval
                // before retrying.
                Session.Default.LastTimeCheckedForEmail = DateTime.Now;
                List<string> onServerContent = _mailService.GetMessageIdList();
                _downloadAccountant.SetMessagesOnServer(onServerContent);
            }
            catch (Exception exc)
            {
                // The exception is shown and swallowed, and counting and clearing still run below.
                ExceptionHandler.ShowException(exc);
            }

            int nonDownloadedMessagesCount = _downloadAccountant.NonDownloadedMessagesOnServer.Count;
            // The server list is cleared after counting, so each check starts from an empty list.
            _downloadAccountant.ClearMessagesOnServer();
            if (nonDownloadedMessagesCount > 0)
            {
                if (NewMessagesWaiting != null)
                    InvokeHelper.InvokeIfRequiredSynchronously(() => NewMessagesWaiting(nonDownloadedMessagesCount));
            }
            // Cleared only after the handlers return, so ticks during event handling are skipped.
            _isChecking = false;
        }

        #endregion
    }
}
