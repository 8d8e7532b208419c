using System;
using LanriNia.Communicator.EmailEngine;
using LanriNia.Communicator.EmailEngine.Utilities;
using LanriNia.Communicator.Utilities.DotNet;
using LanriNia.Communicator.EmailEngine.MailService;

namespace LanriNia.Communicator.Email.Engine
{
    /// <summary>	
    /// Manages the upload of messages to the remote SMTP server.
    /// </summary>
    internal class UploadManager
    {
        #region Constructors

        public UploadManager(IMailService mailService)
        {
            _mailService = mailService;
            _currentStep = UL_STEPS.UL_NOT_STARTED;
            _newMessagesIsSent = false;
            _errorMessage1 = "";
            _errorMessage2 = "";
            _abort = false;
            _lastCurrentMessageProgressUpdate = DateTime.MinValue;
            _mailService.UploadMessageProgressUpdated += UploadMessageProgressUpdated;
        }

        private void UploadMessageProgressUpdated(object sender, MessageProgressEventArgs e)
        {
            SetMessageProgress(e.DownloadedSize, e.TotalMessageSize);
        }

        private void SmtpProgress(Int32 nVal, Int32 nMax)
        {
            TimeSpan span = DateTime.Now.Subtract(_lastCurrentMessageProgressUpdate);
            if (span.Seconds >= 1)
            {
                _lastCurrentMessageProgressUpdate = DateTime.Now;
                SetMessageProgress(nVal, nMax);
            }
            System.Windows.Forms.Application.DoEvents();
        }
        #endregion

        #region Enum and event declarations

        public enum UL_STEPS
        {
            UL_NOT_STARTED = 0,
            UL_UPLOAD_STARTED = 2,
            UL_UPLOAD_FINISHED = 3,
            UL_ERROR = 7,
            UL_CANCEL = 8,
        }

        public delegate void ULStepChangeEventHandler(UL_STEPS nStep);
        public event ULStepChangeEventHandler ULStepChange;

        public delegate void ULStepProgressEventHandler(Int32 nMessage, Int32 nTotalMessages);
        public event ULStepProgressEventHandler ULStepProgress;
        
        public delegate void ULMessageProgressEventHandler(Int32 nMessageWorkDone, Int32 nMessageWorkTotal);
        public event ULMessageProgressEventHandler ULMessageProgress;

        #endregion

        #region Properties

        /// <summary>	
        /// The error message 1 from the last error encountered during an upload.
        /// </summary>
        public string ErrorMessage1
        {
            get { return _errorMessage1; }
        }

        /// <summary>	
        /// The error message 2 from the last error encountered during an upload.
        /// </summary>
        public string ErrorMessage2
        {
            get { return _errorMessage2; }
        }

        /// <summary>	
        /// True if at least one new message was sent during an upload.
        /// </summary>
        public bool NewMessagesIsSent
        {
            get { return _newMessagesIsSent; }
        }
        
        /// <summary>
        /// Keeps track of the current upload step.
        /// </summary>
        public UL_STEPS CurrentStep
        {
            get { return _currentStep; }
        }

        #endregion

        #region Member fields

        private readonly IMailService _mailService;
        private Folders _folders;
        private bool _newMessagesIsSent;
        private string _errorMessage1;
        private string _errorMessage2;
        private UL_STEPS _currentStep;
        private bool _abort;
        private DateTime _lastCurrentMessageProgressUpdate;

        #endregion

        #region Methods

        /// <summary>
        /// Resets the upload manager to a state as if freshly created.
        /// </summary>	
        public void Reset()
        {
            _folders = null;
            _newMessagesIsSent = false;
            _errorMessage1 = "";
            _errorMessage2 = "";
            _abort = true; //probaby dont need this, but it shouldnt hurt
            _lastCurrentMessageProgressUpdate = System.DateTime.MinValue;
            _currentStep = UL_STEPS.UL_NOT_STARTED;
        }

        /// <summary>	
        /// Override with which you can specify the attachment folder and the folders object before beginning the upload.
        /// </summary>
        /// <param name="objFolders">The folders object containing the messages etc. that are about to be uploaded.</param>
        public void StartUpload(Folders objFolders)
        {
            _abort = false;
            _folders = objFolders;
            Upload();
            _folders = null;	//must set this to null so that we can free the memory in the folders object (which we are not responsible for freeing).
        }
               
        /// <summary>
        /// Attempts to cancel the upload procedure.
        /// </summary>
        public void CancelUpload(ref bool cancelUnload)
        {
            _abort = true;

            //if upload is finishing then dont cancel
            if(_currentStep != UL_STEPS.UL_CANCEL && _currentStep != UL_STEPS.UL_ERROR 
                &&_currentStep != UL_STEPS.UL_UPLOAD_FINISHED && _currentStep != UL_STEPS.UL_NOT_STARTED)
            {
                cancelUnload = true;
            }
        }

        /// <summary>
        /// Uploads all outgoing mails.
        /// </summary>
        private void Upload()
        {
            try
            {
                _newMessagesIsSent = false;
                //lets see how many files there are to upload from the outbox
                int nFiles = _folders.OutboxCount;

                //initiate step
                SetStep(UL_STEPS.UL_UPLOAD_STARTED);
                SetStepProgress(0, nFiles);
                if (_abort)	throw new OperationAbortedException();

                if (nFiles > 0)
                {
                    //lets upload the mails if we have any
                    for (int i = 0; i < nFiles; i++)
                    {
                        UploadOneMessage();
                        SetStepProgress(i+1, nFiles);
                        if (_abort) throw new OperationAbortedException();
                    }
                    _newMessagesIsSent = true;
                }
            
                //we are done!!!
                SetStep(UL_STEPS.UL_UPLOAD_FINISHED);
            }
            catch (OperationAbortedException)
            {
                SetStep(UL_STEPS.UL_CANCEL);
            }
            catch (UploadError ulerr)
            {
                _errorMessage1 = ulerr.ErrorMessage1;
                _errorMessage2 = ulerr.ErrorMessage2;
                SetStep(UL_STEPS.UL_ERROR);
            }
            finally
            {
                GC.Collect();
            }
        }

        /// <summary>	
        /// Uploads the mails, and moves the files to the sent folder.	
        /// </summary>	
        private void UploadOneMessage()
        {
            //step 1
            SelectedMessage selectedMessage = _folders.GetMessage(FOLDER_TYPES.FT_OUTBOX, 0);
            if (selectedMessage.MessageObject == null)
                throw new UploadError(UploadError.UL_ERROR_SOURCES.ERR_SMTP_MAILSTORE, 1);
            _mailService.SendMessage(selectedMessage.MessageObject);
            //step 2
            if (!_folders.OutBoxItemToSent(selectedMessage))
                throw new UploadError(UploadError.UL_ERROR_SOURCES.ERR_SMTP_MAILSTORE, 3);
        }

        private void SetStep(UL_STEPS nStep)
        {
            _currentStep = nStep;
            if (ULStepChange != null) InvokeHelper.InvokeIfRequired(() => ULStepChange(nStep));
        }

        private void SetStepProgress(Int32 nCurrentMessage, Int32 nTotalMessages)
        {
            if (ULStepProgress != null) InvokeHelper.InvokeIfRequired(() => ULStepProgress(nCurrentMessage, nTotalMessages));
        }

        private void SetMessageProgress(Int32 nCurrentBytes, Int32 nTotalBytes)
        {
            if (ULMessageProgress != null) InvokeHelper.InvokeIfRequired(() => ULMessageProgress(nCurrentBytes,nTotalBytes ));
        }

        #endregion
    }
}
