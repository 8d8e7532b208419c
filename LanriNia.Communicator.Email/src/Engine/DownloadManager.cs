/*
 * Runs one mail download pass through an IMailService: it fetches the server's message id list,
 * hands it to a DownloadAccountant, then asks the service to receive the ids the accountant
 * reports as not yet downloaded, storing each message in the inbox through a callback. Service
 * progress events are routed through InvokeHelper and re-raised as step, step-progress and
 * byte-progress events, and a timer repeats the last byte counts while a pass runs. StartDownload
 * must be given folders and an accountant, and it drops both and zeroes the byte counts when the
 * pass ends, even if it throws. CancelDownload sets the abort flag and asks the service to stop.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.EmailEngine;
using LanriNia.Communicator.EmailEngine.MailService;
using LanriNia.Communicator.EmailEngine.MailStore;
using LanriNia.Communicator.EmailEngine.Utilities;
using LanriNia.Communicator.Utilities.DotNet;
using LanriNia.Communicator.Utilities.Forms;
using Message = LanriNia.Communicator.EmailEngine.MailStore.Message;

namespace LanriNia.Communicator.Email.Engine
{

	internal class DownloadManager
	{



		#region Declaration

		public delegate void DLStepChangeEventHandler (DL_STEPS nStep);
		public delegate void DLStepProgressEventHandler (int nMessage, int nTotalMessages);
		public delegate void DLMessageProgressEventHandler (int nMessageWorkDone, int nMessageWorkTotal);

		private readonly IMailService _mailService;
		private Folders _folders;
		private bool _procedureSucceded;
		private bool _newMessagesReceived;
		private DL_STEPS _currentStep;
		private bool _abort;
		private string _errorMessage1;
		private string _errorMessage2;
		private DownloadAccountant _downloadAccountant;

		public event DLStepChangeEventHandler DLStepChange;
		public event DLStepProgressEventHandler DLStepProgress;
		public event EventHandler CheckingForNewEmailsStarted = delegate { };
		public event DLMessageProgressEventHandler DLMessageProgress;

		private readonly ThreadSafeTimer _upDateProgressTimer;
		internal enum DL_STEPS : int
		{
			DL_NOT_STARTED = 0,
			DL_DOWNLOAD_STARTED = 4,
			DL_DOWNLOAD_CLEANING = 5,
			DL_DOWNLOAD_FINISHED = 6,
			DL_ERROR = 7,
			DL_CANCEL = 8 

		}

		#endregion

		#region Public Properties

		internal bool NewMessagesWasReceived
		{
			get { return _newMessagesReceived; }
		}

		internal DL_STEPS CurrentStep
		{
			get { return _currentStep; }
		}

		public string ErrorMessage2
		{
			get { return _errorMessage2; }
		}

		public string ErrorMessage1
		{
			get { return _errorMessage1; }
		}

		public bool Succeded
		{
			get { return _procedureSucceded; }
		}

		#endregion

		#region Constructor

		public DownloadManager(IMailService mailService)
		{
			_mailService = mailService;
			_currentStep = DL_STEPS.DL_NOT_STARTED;
            _folders = null;
			_procedureSucceded = false;
			_newMessagesReceived = false;
			_abort = false;
			_errorMessage1 = string.Empty;
			_errorMessage2 = string.Empty;

			// Starts disabled; StartDownload starts it and stops it again in its finally block, so
			// repeated byte progress is raised only during a pass.
			_upDateProgressTimer = new ThreadSafeTimer { Enabled = false, Interval = 500, };

			_upDateProgressTimer.Tick += UpDateProgressTimerTick;

			// Each service event passes through InvokeHelper.InvokeIfRequired before reaching this
			// class's handlers; these subscriptions are never removed here.
			_mailService.SendReceiveProgressUpdated += (s, e) => InvokeHelper.InvokeIfRequired(() => ProgressUpdated(s, e));
			_mailService.DownloadMessageProgressUpdated += (s, e) => InvokeHelper.InvokeIfRequired(() => DownloadMessageProgressHandler(s, e));
			_mailService.HeadersReceivingStarted += (s, e) => InvokeHelper.InvokeIfRequired(() => CheckingForNewEmailsStarted(this, EventArgs.Empty));
		}

		#endregion



		#region EventHandler

		private void DownloadMessageProgressHandler(object sender, MessageProgressEventArgs e)
		{
			SetMessageProgress(e.DownloadedSize, e.TotalMessageSize);
		}

		private void ProgressUpdated(object sender, SendReceiveProgressEventArgs e)
		{
			SetStepProgress(e.CurrentMessageIndex, e.TotalMessageNumber);
		}

		/// <summary>
		/// The timer is stopped while subscribers run and restarted afterwards, so the interval
		/// counts from the end of each raise; it re-sends the byte counts last stored by
		/// SetMessageProgress.
		/// </summary>
		private void UpDateProgressTimerTick(object sender, EventArgs e)
		{

			_upDateProgressTimer.Stop();

			if (DLMessageProgress != null) DLMessageProgress(_currentBytes, _totalBytes);

			_upDateProgressTimer.Start();


		}

		#endregion

		#region Public methods

		/// <summary>
		/// Unlike the constructor, this leaves _abort true; StartDownload clears it again at the
		/// start of the next pass.
		/// </summary>
		public void Reset()
		{
			_folders = null;
			_procedureSucceded = false;
			_newMessagesReceived = false;
			_abort = true;
			_errorMessage1 = string.Empty;
			_errorMessage2 = string.Empty;
			_currentStep = DL_STEPS.DL_NOT_STARTED;
		}

		public void StartDownload(Folders objFolders,DownloadAccountant downLoadAccountant)
		{

			_abort = false;
			_folders = objFolders;
			_downloadAccountant = downLoadAccountant;

			_upDateProgressTimer.Start();

			try
			{
				Download();
			}
			finally
			{

				_upDateProgressTimer.Stop();
				_folders = null;
				_downloadAccountant = null;
				_currentBytes = 0;
				_totalBytes = 0;

			}

		}

		/// <summary>
		/// cancelUnload is set to true only while a pass is under way, meaning the step is
		/// DL_DOWNLOAD_STARTED or DL_DOWNLOAD_CLEANING; in any other step it is left as the caller
		/// passed it.
		/// </summary>
		public void CancelDownload(ref bool cancelUnload)
		{

			_abort = true;

			_mailService.CancelDownload();

			if ((_currentStep != DL_STEPS.DL_CANCEL) & (_currentStep != DL_STEPS.DL_ERROR) & (_currentStep != DL_STEPS.DL_DOWNLOAD_FINISHED) &
			(_currentStep != DL_STEPS.DL_NOT_STARTED))
				cancelUnload = true;

		}

		#endregion


		#region Private methods

		#region Download

		/// <summary>
		/// A DownloadError records its two messages, sets DL_ERROR and is rethrown to the caller,
		/// while an OperationAbortedException only sets DL_CANCEL and is swallowed, so a cancelled
		/// pass returns normally with Succeded false.
		/// </summary>
		public void Download()
		{
			
			try 
			{

				_newMessagesReceived = false;
           
				SetStep(DL_STEPS.DL_DOWNLOAD_STARTED);

				List<string>  msgIds = _mailService.GetMessageIdList();
										   
				_downloadAccountant.SetMessagesOnServer(msgIds);

				List<Message>  msgList = DownloadMessagesFromServer();
				
				_downloadAccountant.ClearMessagesOnServer();
		
                // With nothing received, step progress is reported as 0 of 0 so listeners still
                // get a final value.
                if (msgList.Count <= 0) 
					SetStepProgress(0, 0);
				
				_procedureSucceded = true;

				SetStep(DL_STEPS.DL_DOWNLOAD_FINISHED);
			   }
			catch(DownloadError err) 
			{
				_procedureSucceded = false;
				_errorMessage1 = err.ErrorMessage1;
				_errorMessage2 = err.ErrorMessage2;
				SetStep(DL_STEPS.DL_ERROR);
				throw;
			} 
			catch(OperationAbortedException) 
			{

				_procedureSucceded = false;
				SetStep(DL_STEPS.DL_CANCEL);

			}
		}

		/// <summary>
		/// Callback run for each message the service receives; a false result from
		/// AddMessageToInbox becomes a DownloadError, and _newMessagesReceived is set only after a
		/// message was stored.
		/// </summary>
		private void DownloadSingleMessage(Message message)
		{
			if (!_folders.AddMessageToInbox(message))
				throw new DownloadError(DownloadError.DL_ERROR_SOURCES.ERR_POP3_MAILSTORE,1);
			_newMessagesReceived = true;
		}

		#endregion

		#region InvokeMethods

		private void SetStep(DL_STEPS nStep)
		{
			_currentStep = nStep;

			if (DLStepChange != null) InvokeHelper.InvokeIfRequired(() => DLStepChange(nStep));
		}

		private void SetStepProgress(int nCurrentMessage, int nTotalMessages)
		{
			if (DLStepProgress != null)InvokeHelper.InvokeIfRequired(() => DLStepProgress(nCurrentMessage, nTotalMessages));
		}

		private void SetMessageProgress(int nCurrentBytes, int nTotalBytes)
		{
			_currentBytes = nCurrentBytes;
			_totalBytes = nTotalBytes;
			if (DLMessageProgress != null) InvokeHelper.InvokeIfRequired(() => DLMessageProgress(nCurrentBytes, nTotalBytes));
		}

		#endregion

		private List<Message> DownloadMessagesFromServer() 
		{

			// The abort flag is checked only before receiving starts; cancellation after that
			// point depends on the service's own CancelDownload.
			if (_abort) throw new OperationAbortedException();

			return _mailService.ReceiveAllWithIds(_downloadAccountant.NonDownloadedMessagesOnServer, DownloadSingleMessage);

		}

		/// <summary>
		/// Static, so these counts are shared by every DownloadManager instance; SetMessageProgress
		/// writes them, the timer tick reads them and StartDownload zeroes them when a pass ends.
		/// </summary>
		static int _currentBytes;
		static int _totalBytes;

		#endregion

	}

}
