/*
 * Holds the e-mail plug-in's model state: folders, the selected message and attachment, the
 * message being composed, and a scroll position for each list. It turns UI row positions into
 * store indexes by adding the matching scroll offset. The constructor wires the folder store and
 * the transfer manager. Initialize must run before most members, since it creates the new-message
 * monitor, the download accountant, the selected and new messages and the pending-popup timer, and
 * Uninitialize tears them down again. A send/receive starts in SendAndReceiveInDisplay or Receive,
 * which stop the monitor and start the UpAndDownLoadManager; its Ended event hands control to
 * UpAndDownLoadManagerEnded, which resets the selection, reports send results, drops a dial-up
 * link and refreshes the UI through the internal events.
 */
using System;
using System.IO;
using System.Windows.Forms;
using LanriNia.Communicator.EmailEngine.MailStore;
using LanriNia.Communicator.Email.Properties;
using LanriNia.Communicator.Email.Utilities;
using LanriNia.Communicator.EmailEngine;
using LanriNia.Communicator.EmailEngine.MailService;
using LanriNia.Communicator.EmailEngine.Utilities;
using LanriNia.Communicator.PluginUtilities.InternetConnection;
using LanriNia.Communicator.PluginUtilities.Displays;
using LanriNia.Communicator.Utilities.DotNet;
using LanriNia.Communicator.Utilities.Forms;
using VSCommunicatorLib;
using Message = LanriNia.Communicator.EmailEngine.MailStore.Message;

namespace LanriNia.Communicator.Email.Engine
{
    // This is the Model in the MVC application
    public class EmailDocument
    {
        #region Constants

        /// <summary>
        /// File name passed to OpenGlobalPopup to show the new-mail popup after a run that brought
        /// new mail into the viewed inbox.
        /// </summary>
        private const string _pendingPopupFileName = "NewE-mail.cdd";

        /// <summary>
        /// Longest subject shown in the one-message-sent box; a 70-character subject is cut to its
        /// first 64 characters plus "...".
        /// </summary>
        private const int _messageSentPopupMaxSubjectLength = 64;

        #endregion

        #region Private members

        private ConnectionManager         _conMan;
        /// <summary>
        /// Outbox count taken when SendAndReceiveInDisplay starts; UpAndDownLoadManagerEnded
        /// subtracts the count at the end to get the number sent, then sets this back to 0.
        /// </summary>
        private int                       _messagesInOutboxBeforeSend;
        /// <summary>
        /// Id of the global popup opened after new mail; -1 means none has been opened.
        /// </summary>
        private int                       _pendingPopupId = -1;
        /// <summary>
        /// True only when SendAndReceiveInDisplay dialled the connection itself, so the link is
        /// dropped when the run ends or is abandoned.
        /// </summary>
        private bool                      _mustDisconnect;
        private readonly ContactsDocument _contactsDocument;

        private readonly UpAndDownLoadManager _upAndDownLoadManager;
        private readonly Folders              _folders;

        private NewMessage    _newMessage;
        private SelectedMessage _selectedMessage;
        /// <summary>
        /// The drafts message a new message was recreated from; once the new message is saved or
        /// queued, this original is marked deleted and passed to DeleteMessage.
        /// </summary>
        private SelectedMessage _selectedMessageCopyFromDrafts;

        private NewMessageMonitor _newMessageMonitor;

        private FOLDER_TYPES _selectedFolder;

        private TaskExecutor _removeMessagesTaskExecutor;

        /// <summary>
        /// Index into the selected message's combined attachment and MIME picture list;
        /// SelectAttachment sets -1 when the chosen row has no attachment.
        /// </summary>
        private int _selectedAttachmentIndex;

        /// <summary>
        /// Set by SuspendEmailDownloading; while true, Receive returns at once and
        /// SendAndReceiveInDisplay shows a notice and returns false.
        /// </summary>
        private bool _isEmailReceiveSuspended;

        /// <summary>
        /// The "offset" fields count list items and are added to a UI row index to get a store
        /// index; the "increment" fields count text scroll steps.
        /// </summary>
        private int _scrolloffsetSelectedFolder;
        private int _scrollincrementsSelectedMessageText;
        private int _scrollincrementNewMessageText;
        private int _scrollOffsetSelectedMessageAttachments;
        private int _scrolloffsetNewMessageAttachments;

        private bool _initialized;

        private IntPtr _hwndParent;

        private DownloadAccountant _downloadAccountant;

        private ThreadSafeTimer _pendingPopupTimer;

        private IRepository<Message> _messageRepository;
        private readonly IMailService _mailService;
        /// <summary>
        /// Set when a run ended with new mail in the viewed inbox; OnUpDownLoadEnded reads it to
        /// decide on the popup and then clears it.
        /// </summary>
        private bool _newUnhandledMessageRecieved;
        private DisplayDocument _displayDocument;

        #endregion

        #region Events

        //= GUI events that needs to be handled by Controller (and that it listens for in the View)
        internal event EventHandler MessageSelected;
        /// <summary>
        /// Every event is raised with this document as sender and empty arguments, either through
        /// EventHelper.Fire or by a null check and a direct call.
        /// </summary>
        internal event EventHandler FolderScrolled;
        internal event EventHandler FolderContentChanged;
        internal event EventHandler FolderSelected;
        internal event EventHandler SelectedMessageTextScrolled;
        internal event EventHandler SelectedMessageAttachmentsScrolled;
        internal event EventHandler SelectedMessageAttachmentsItemSelected;
        internal event EventHandler MessageCreated;
        internal event EventHandler NewMessageTextScrolled;
        internal event EventHandler NewMessageAttachmentsScrolled;
        internal event EventHandler NewMessageAttachmentAdded;
        internal event EventHandler NewMessageAttachmentsRemoved;

        #endregion

        #region Constructor

        /// <summary>
        /// Builds the long-lived parts: the folder store over the repository and the transfer
        /// manager over the mail service, whose Ended event is handled here. The monitor,
        /// accountant, selected and new messages and popup timer are created later, by Initialize.
        /// </summary>
        public EmailDocument(IRepository<Message> msgRepo, IMailService mailService)
        {
            _messageRepository = msgRepo;
            _mailService = mailService;
            _folders = new Folders(_messageRepository);
            _contactsDocument = new ContactsDocument();
            _upAndDownLoadManager = new UpAndDownLoadManager(_mailService);
            _upAndDownLoadManager.Ended += UpAndDownLoadManagerEnded;
            _upAndDownLoadManager.Folders = _folders;

            _newMessage = null;
            _selectedMessage = null;
            _initialized = false;
        }

        /// <summary>
        /// Terminate threads and release all resources
        /// </summary>
        ~EmailDocument()
        {
            // Uninitialize does nothing unless Initialize ran, so a document that was never
            // initialized is finalized without touching its parts.
            Uninitialize();
        }

        #endregion 

        /// <summary>
        /// Needs Initialize to have run, since the monitor is created there. Stops both the
        /// periodic check and any transfer in progress, and the flag makes later receive requests
        /// return early.
        /// </summary>
        public void SuspendEmailDownloading()
        {
            _isEmailReceiveSuspended = true;
            _newMessageMonitor.Stop();
            _upAndDownLoadManager.Stop();
        }

        /// <summary>
        /// Restarts only the periodic check; a transfer stopped by SuspendEmailDownloading is not
        /// restarted here.
        /// </summary>
        public void ResumeEmailDownloading()
        {
            _isEmailReceiveSuspended = false;
            _newMessageMonitor.Start();
        }

        #region Properties

        internal UpAndDownLoadManager UpAndDowloadManager
        {
            get { return _upAndDownLoadManager; }
        }

        public SelectedMessage CurrentSelectedMessage
        {
            get { return _selectedMessage; }
        }

        public NewMessage CurrentNewMessage
        {
            get { return _newMessage; }
        }

        internal ContactsDocument ContactsDocument
        {
            get { return _contactsDocument; }
        }

        public Folders Folders
        {
            get { return _folders; }
        }

        public int SelectedAttachmentIndex
        {
            get { return _selectedAttachmentIndex; }
        }

        internal int SelectedMessageTextScrollIncrements
        {
            get { return _scrollincrementsSelectedMessageText; }
        }

        internal int NewMessageTextScrollIncrements
        {
            get { return _scrollincrementNewMessageText; }
        }
        internal int SelectedMessageAttachmentsScrollOffset
        {
            get { return _scrollOffsetSelectedMessageAttachments; }
        }

        internal int NewMessageAttachmentsScrollOffset
        {
            get { return _scrolloffsetNewMessageAttachments; }
        }

        internal int SelectedFolderOffset
        {
            get { return _scrolloffsetSelectedFolder; }
        }

        /// <summary>
        /// Count of the folder currently shown; the bounds checks for folder scrolling and
        /// selection use the same count.
        /// </summary>
        public int SelectedFolderCount
        {
            get { return _folders.GetCount(_selectedFolder); }
        }

        public DisplayDocument DisplayDocument
        {
            get
            {
                return _displayDocument;
            }
            set
            {
                _displayDocument = value;
            }
        }

        #endregion

        #region Initialize/uninitialize

        /// <summary>
        /// Steps run in this order: store and contacts, then the accountant that the monitor needs,
        /// then the monitor is started and the remove-after-days task scheduled, and only then are
        /// the selected and new messages created. The inbox is always selected and every scroll
        /// position and the attachment index start at 0. The return value reports only whether the
        /// folders initialized; the rest runs either way.
        /// </summary>
        public bool Initialize(IntPtr hwndParent, IRepository<Message> msgRepo)
        {
            _hwndParent = hwndParent;

            _messageRepository = msgRepo;

            // The repository given here replaces the one from the constructor, and the folder
            // store is re-initialized over it.
            bool foldersOk = _folders.Initialize(msgRepo);
            _contactsDocument.Initialize();

            _downloadAccountant = new DownloadAccountant(_folders);
            _newMessageMonitor = new NewMessageMonitor(_mailService, _downloadAccountant);
            _newMessageMonitor.NewMessagesWaiting += NewMessageMonitorNewMessagesWaiting;
            _newMessageMonitor.Start();

            RemoveFromServerAfterDays();

            _newMessage = new NewMessage();
            _selectedMessage = new SelectedMessage();

            _scrollOffsetSelectedMessageAttachments = 0;
            _scrollincrementsSelectedMessageText = 0;
            _scrolloffsetNewMessageAttachments = 0;
            _scrollincrementNewMessageText = 0;
            _selectedAttachmentIndex = 0;

            _selectedFolder = FOLDER_TYPES.FT_INBOX;
            _folders.SelectFolder(_selectedFolder);

            _initialized = true;

            _pendingPopupTimer = new ThreadSafeTimer();
            _pendingPopupTimer.Tick += PendingPopupTimerTick;
            // Interval of 5000 ms; the timer starts disabled, and its tick stops the timer and
            // closes the pending popup.
            _pendingPopupTimer.Interval = 5000;
            _pendingPopupTimer.Enabled = false;

            return foldersOk;
        }

        /// <summary>
        /// Runs only if Initialize completed: stops background work first, then releases the store
        /// and contacts, and drops the accountant and both messages, so members that use them need
        /// Initialize again. _initialized is cleared in either case.
        /// </summary>
        internal void Uninitialize()
        {
            if (_initialized)
            {
                if (_upAndDownLoadManager != null)
                    _upAndDownLoadManager.Stop();

                if (_newMessageMonitor != null)
                    _newMessageMonitor.Stop();

                if (_folders != null)
                    _folders.Uninitialize();

                if (_contactsDocument != null)
                    _contactsDocument.Uninitialize();

                _downloadAccountant = null;
                _newMessage = null;
                _selectedMessage = null;

                if (_removeMessagesTaskExecutor != null)
                    _removeMessagesTaskExecutor.Dispose();
            }
            _initialized = false;
        }

        /// <summary>
        /// Everything is torn down while the dialog is open and rebuilt afterwards, so changes to
        /// servers, accounts or the removal schedule take effect. An empty selected message is set
        /// first because Uninitialize leaves the field null.
        /// </summary>
        internal void ShowConfigureDialog()
        {
            var oldSelFolder = _selectedFolder;
            Uninitialize();
            _selectedMessage = new SelectedMessage();

            DialogResult ret;
            using (ConfigureDialog configureDialog = new ConfigureDialog())
            {
                configureDialog.Folders = _folders;
                configureDialog.EmailDocument = this;
                ret = configureDialog.ShowDialog();
            }

            // OK keeps the edited settings; any other result reloads the saved ones, dropping
            // edits made in the dialog.
            if (ret == DialogResult.OK)
            {
                Settings.Default.Save();
            }
            else
            {
                Settings.Default.Reload();
            }

            // Initialize selects the inbox, so the folder chosen before the dialog is written back
            // after it.
            Initialize(_hwndParent, _messageRepository);
            _selectedFolder = oldSelFolder;

            EventHelper.Fire(MessageSelected, this, EventArgs.Empty);
            EventHelper.Fire(FolderContentChanged, this, EventArgs.Empty);
        }

        #endregion

        /// <summary>
        /// Asks the email engine if the item index is the browsed item in the folder
        /// </summary>
        /// <param name="uiListIndex">ui list items index</param>
        internal bool IsSelectedFolderItemExploredFolder(int uiListIndex)
        {
            // Adds the folder scroll offset to the row: with offset 10, row 2 is folder item 12
            // and matches when the selected message's _index is 12. Returns false when no selected
            // message exists, as after Uninitialize.
            if (_selectedMessage != null)
            {
                return uiListIndex + _scrolloffsetSelectedFolder == _selectedMessage._index;
            }
            return false;
        }

        /// <summary>
        /// Asks the email engine if the item index is the selected attachment
        /// </summary>
        /// <param name="uiListIndex">ui list items index</param>
        internal bool IsSelectedMessageSelectedAttachment(int uiListIndex)
        {
            // Same row-to-index sum for the attachment list; while _selectedAttachmentIndex is -1,
            // no row in range matches.
            return uiListIndex + _scrollOffsetSelectedMessageAttachments == _selectedAttachmentIndex;
        }

        /// <summary>
        /// Returns null when the row plus offset falls outside 0 to count-1, e.g. row 3 with offset
        /// 20 in a folder of 22 items.
        /// </summary>
        public SelectedMessage GetExploredFolderItemMessage(int uiListIndex)
        {
            if (uiListIndex + _scrolloffsetSelectedFolder >= _folders.GetCount(_selectedFolder)
                || uiListIndex + _scrolloffsetSelectedFolder < 0)
            {
                return null;
            }
            return _folders.GetMessage(_selectedFolder, uiListIndex + _scrolloffsetSelectedFolder);
        }

        internal Attachment SelectedMessageSelectedAttachment
        {
            // Attachment indexes cover files first and MIME pictures after them; passing true here
            // includes the pictures.
            get { return _selectedMessage.GetAttachment(_selectedAttachmentIndex, true); }
        }

        public Attachment GetNewMessageAttachment(int uiListIndex)
        {
            return _newMessage.GetAttachment(uiListIndex + _scrolloffsetNewMessageAttachments);
        }

        public Attachment GetSelectedMessageAttachment(int uiListIndex, bool addMimeParts)
        {
            return _selectedMessage.GetAttachment(uiListIndex + _scrollOffsetSelectedMessageAttachments, addMimeParts);
        }

        public int GetAttachmentIndex(int uiListIndex)
        {
            return uiListIndex + _scrollOffsetSelectedMessageAttachments;
        }

        /// <summary>
        /// Moves one page back and clamps at 0: with a page of 10, offset 20 becomes 10, and offset
        /// 5 becomes 0. The event fires even when the offset did not change.
        /// </summary>
        public void ScrollFolderUp(int uiListSize)
        {
            _scrolloffsetSelectedFolder -= uiListSize;
            if (_scrolloffsetSelectedFolder < 0)
            {
                _scrolloffsetSelectedFolder = 0;
            }
            EventHelper.Fire(FolderScrolled, this, EventArgs.Empty);
        }

        /// <summary>
        /// Moves one page forward only while a further item exists: with 25 items and a page of 10,
        /// offsets go 0, 10, 20 and stay at 20 since 30 is not below 25. No event fires when
        /// nothing moved.
        /// </summary>
        public void ScrollFolderDown(int uiListSize)
        {
            if (_scrolloffsetSelectedFolder + uiListSize < _folders.GetCount(_selectedFolder))
            {
                _scrolloffsetSelectedFolder += uiListSize;
                EventHelper.Fire(FolderScrolled, this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Same page-back clamp as the folder list, applied to the selected message's attachments
        /// and pictures.
        /// </summary>
        public void ScrollSelectedMessageAttachmentUp(int uiListSize)
        {
            _scrollOffsetSelectedMessageAttachments -= uiListSize;

            if (_scrollOffsetSelectedMessageAttachments < 0)
            {
                _scrollOffsetSelectedMessageAttachments = 0;
            }
            if (SelectedMessageAttachmentsScrolled != null)
            {
                SelectedMessageAttachmentsScrolled(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Pages forward only while the next page would start inside the combined attachment and
        /// picture count.
        /// </summary>
        internal void ScrollSelectedMessageAttachmentDown(int uiListSize)
        {
            if (_scrollOffsetSelectedMessageAttachments + uiListSize < _selectedMessage.AttachmentsAndMimePartPicturesCount)
            {
                _scrollOffsetSelectedMessageAttachments += uiListSize;
                if (SelectedMessageAttachmentsScrolled != null)
                {
                    SelectedMessageAttachmentsScrolled(this, EventArgs.Empty);
                }
            }
        }

        internal void ScrollNewMessageAttachmentUp(int uiListSize)
        {
            _scrolloffsetNewMessageAttachments -= uiListSize;
            if (_scrolloffsetNewMessageAttachments < 0)
            {
                _scrolloffsetNewMessageAttachments = 0;
            }
            EventHelper.Fire(NewMessageAttachmentsScrolled, this, EventArgs.Empty);

        }

        /// <summary>
        /// A size of 0 or less returns early, since the modulo below would otherwise divide by
        /// zero. It works on the selected message's attachment offset: with 7 items and a page of 3
        /// from offset 0, the remainder is 1 and the offset becomes 7 - 1 - 1 = 5.
        /// </summary>
        internal void ScrollNewMessageAttachmentToBottom(int uiListSize)
        {
            if (uiListSize <= 0)
            {
                return;
            }

            if (_scrollOffsetSelectedMessageAttachments + uiListSize < _selectedMessage.AttachmentsAndMimePartPicturesCount)
            {
                int surplus = _selectedMessage.AttachmentsAndMimePartPicturesCount % uiListSize;
                _scrollOffsetSelectedMessageAttachments = _selectedMessage.AttachmentsAndMimePartPicturesCount - surplus - 1;

                if (SelectedMessageAttachmentsScrolled != null)
                {
                    SelectedMessageAttachmentsScrolled(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Pages forward while a further item of the message being composed exists, bounded by its
        /// attachment count.
        /// </summary>
        internal void ScrollNewMessageAttachmentDown(int uiListSize)
        {
            if (_scrolloffsetNewMessageAttachments + uiListSize < _newMessage.AttachmentsCount)
            {
                _scrolloffsetNewMessageAttachments += uiListSize;
                EventHelper.Fire(NewMessageAttachmentsScrolled, this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// A row outside the folder, including the -1 passed by SelectFolder, selects an empty
        /// message. An in-range row loads the message only when it differs from the one selected,
        /// and clears its unread mark. Either way the attachment and text positions reset and two
        /// events fire.
        /// </summary>
        public void SelectMessage(int uiListIndex)
        {
            if (uiListIndex + _scrolloffsetSelectedFolder >= _folders.GetCount(_selectedFolder) ||
                uiListIndex + _scrolloffsetSelectedFolder < 0)
            {
                _selectedMessage = new SelectedMessage();
            }
            else
            {
                int index = uiListIndex + _scrolloffsetSelectedFolder;
                // Comparing with the current _index keeps a repeated click from reloading the
                // message and clearing its unread state again.
                if (index != _selectedMessage._index)
                {
                    _selectedMessage = _folders.GetMessage(_selectedFolder, index);
                    _folders.RemoveMessageStatus(_selectedFolder, _selectedMessage._index, MESSAGE_STATE.MS_UNREAD);
                }
            }

            _scrollOffsetSelectedMessageAttachments = 0;
            _scrollincrementsSelectedMessageText = 0;
            _selectedAttachmentIndex = 0;

            EventHelper.Fire(MessageSelected,       this, EventArgs.Empty);
            EventHelper.Fire(FolderContentChanged,  this, EventArgs.Empty);
        }

        /// <summary>
        /// Stores the absolute index when that row holds an attachment or picture; otherwise -1
        /// marks no selection, which the save and open methods reject as out of range.
        /// </summary>
        public void SelectAttachment(int uiListIndex)
        {
            if (_selectedMessage.GetAttachment(_scrollOffsetSelectedMessageAttachments + uiListIndex, true) != null)
            {
                _selectedAttachmentIndex = _scrollOffsetSelectedMessageAttachments + uiListIndex;
            }
            else
            {
                _selectedAttachmentIndex = -1;
            }
            if (SelectedMessageAttachmentsItemSelected != null)
            {
                SelectedMessageAttachmentsItemSelected(this, EventArgs.Empty);
            }
        }

        public void SaveSelectedAttachment()
        {
            SaveAttachmentAt(_selectedAttachmentIndex);
        }

        public void SaveSelectedAttachment(int uiListIndex)
        {
            SaveAttachmentAt(uiListIndex + _scrollOffsetSelectedMessageAttachments);
        }


        /// <summary>
        /// Show save file dialog and saves an attachment or a mime picture to a file
        /// </summary>
        /// <param name="nIndex">The index of the attachment or picture</param>
        public void SaveAttachmentAt(int nIndex)
        {
            // Indexes outside 0 to count-1, including -1 from SelectAttachment, return without
            // showing a dialog.
            if (nIndex < 0 | nIndex >= _selectedMessage.AttachmentsAndMimePartPicturesCount)
                return;

            Attachment selAtt;
            selAtt = _selectedMessage.GetAttachment(nIndex, true);

            // Any exception from the dialog or the save is caught and dropped, so the caller gets
            // no result either way.
            try
            {
                SaveFileDialog dialog = new SaveFileDialog();
                // The dialog starts in the folder stored in settings, named after the attachment,
                // with its extension as the default.
                dialog.InitialDirectory = Settings.Default.PathLastAttachmentSavedTo;
                dialog.FileName         = selAtt.FileName;
                dialog.Filter           = Resources.FILE_FILTER_ALL;
                dialog.DefaultExt       = Path.GetExtension(selAtt.FileName);

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    string FileName = dialog.FileName;

                    // The combined index holds attachments before pictures: with 2 attachments and
                    // 3 pictures, index 1 is an attachment and index 3 is picture 3 - 2 = 1.
                    if (nIndex < _selectedMessage.AttachmentsOnlyCount)
                    {
                        //  Attachment
                        selAtt.SaveTo(FileName, true);
                    }
                    else
                    {
                        //  HTML MIME picture
                        _selectedMessage.SaveMimePicture(FileName, nIndex - _selectedMessage.AttachmentsOnlyCount, true);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Saves a selected attachment/HTML-MIME-picture and opens it in corresponding program
        /// </summary>
        /// <returns>False if attachment could not be opened in registered program</returns>
        public bool OpenSelectedMessageAttachment()
        {
            return OpenSelectedMessageAttachmentAt(_selectedAttachmentIndex);
        }

        /// <summary>
        /// Saves an attachment/HTML-MIME-picture specified by the list item having the supplied list item 
        /// index from the selected message and opens it in corresponding program
        /// </summary>
        /// <param name="uiListIndex">UI list items index</param>
        /// <returns>False if attachment could not be opened in registered program</returns>
        public bool OpenSelectedMessageAttachment(int uiListIndex)
        {
            return OpenSelectedMessageAttachmentAt(uiListIndex + _scrollOffsetSelectedMessageAttachments);
        }

        /// <summary>
        /// Checks run in order: the setting that allows opening, then the index range, then an
        /// optional yes/no prompt; each refusal returns false. The file at the attachment's
        /// FullPath is then opened in its registered program, and a failure shows an error box and
        /// returns false.
        /// </summary>
        private bool OpenSelectedMessageAttachmentAt(int index)
        {
            if (!Settings.Default.OpenAttachmentsAllowed)
            {
                CommunicatorMessageBox.Show(Resources.PLUGIN_NAME, Resources.OPEN_ATTACHMENT_NOT_ALLOWED, VsMsgBoxType.OkOnly, VsMsgBoxIcon.Information);
                return false;
            }
            if (index < 0 | index >= _selectedMessage.AttachmentsAndMimePartPicturesCount)
            {
                return false;
            }

            Attachment selAtt = _selectedMessage.GetAttachment(index, true);
            string     message;

            if (Settings.Default.AskToOpenAttachemtEachTime)
            {
                message = Resources.OPEN_ATTACHMENT_WARNING;
                // The warning text carries a "{1}" placeholder that is replaced by the attachment
                // file name.
                message = message.Replace("{1}", selAtt.FileName);
                if (CommunicatorMessageBox.Show(Resources.PLUGIN_NAME, message, VsMsgBoxType.YesNo, VsMsgBoxIcon.Question) == VsMsgBoxResult.No)
                {
                    return false;
                }
            }

            string filePath = selAtt.FullPath;
            bool   ok       = Utils.OpenFileInRegisteredApp(filePath);

            if (!ok)
            {
                CommunicatorMessageBox.Show(Resources.PLUGIN_NAME, Resources.UnsupportedFileType, VsMsgBoxType.OkOnly, VsMsgBoxIcon.Error);
            }
            return ok;
        }

        /// <summary>
        /// Adds the file to the message being composed and raises the added event; the scroll
        /// offset is left unchanged.
        /// </summary>
        public void AddAttachmentToNewMessage(string sourceFilePath)
        {
            _newMessage.AddAttachment(sourceFilePath);
            EventHelper.Fire(NewMessageAttachmentAdded, this, EventArgs.Empty);
        }

        /// <summary>
        /// The offset returns to 0 since no attachments are left to scroll through.
        /// </summary>
        public void ClearAttachmentsFromNewMessage()
        {
            _newMessage.ClearAttachments();
            _scrolloffsetNewMessageAttachments = 0;
            EventHelper.Fire(NewMessageAttachmentsRemoved, this, EventArgs.Empty);
        }

        /// <summary>
        /// Selecting the folder already shown returns without any change or event. Otherwise the
        /// list goes back to the top and SelectMessage(-1) clears the selection, which fires
        /// MessageSelected and FolderContentChanged before FolderSelected.
        /// </summary>
        public void SelectFolder(FOLDER_TYPES folder)
        {
            if (_selectedFolder == folder) return;

            _selectedFolder = folder;
            _scrolloffsetSelectedFolder = 0;
            SelectMessage(-1);
            if (FolderSelected != null)
            {
                FolderSelected(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Text scrolling counts steps; up stops at 0 and fires no event there, while down has no
        /// upper bound here.
        /// </summary>
        internal void ScrollSelectedMessageTextUp()
        {
            if (_scrollincrementsSelectedMessageText > 0)
            {
                _scrollincrementsSelectedMessageText--;
                if (SelectedMessageTextScrolled != null)
                {
                    SelectedMessageTextScrolled(this, EventArgs.Empty);
                }
            }
        }

        internal void ScrollSelectedMessageTextDown()
        {
            _scrollincrementsSelectedMessageText++;
            if (SelectedMessageTextScrolled != null)
            {
                SelectedMessageTextScrolled(this, EventArgs.Empty);
            }
        }

        internal void ScrollNewMessageTextUp()
        {
            if (_scrollincrementNewMessageText > 0)
            {
                _scrollincrementNewMessageText--;
                if (NewMessageTextScrolled != null)
                {
                    NewMessageTextScrolled(this, EventArgs.Empty);
                }
            }
        }

        internal void ScrollNewMessageTextDown()
        {
            _scrollincrementNewMessageText++;
            if (NewMessageTextScrolled != null)
            {
                NewMessageTextScrolled(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The drafts link is cleared first so that only a message made from drafts later removes
        /// its original. Reply and reply-all need a selected message (_index not -1); without one,
        /// _newMessage stays as it was, yet the scroll reset and MessageCreated still happen. Any
        /// unlisted value, such as 0, gets a blank message.
        /// </summary>
        public void CreateNewMessage(CreateNewMessageOption option)
        {
            _selectedMessageCopyFromDrafts = null;

            switch (option)
            {
                case CreateNewMessageOption.CreateNewMessageAsBlank:
                    _newMessage = new NewMessage();
                    break;

                case CreateNewMessageOption.CreateNewMessageAsForward:
                    _newMessage = _selectedMessage.CreateForward();
                    break;

                case CreateNewMessageOption.CreateNewMessageAsReply:
                    if (_selectedMessage._index != -1)
                    {
                        _newMessage = _selectedMessage.CreateReply();

                        if (Settings.Default.AddRecipientToAddressBookOnReply)
                        {
                            // With the setting on, the reply's recipients are added to the
                            // contacts.
                            _contactsDocument.AddRecipientsToMyContacts(_newMessage.Recipients);
                        }
                    }
                    break;

                case CreateNewMessageOption.CreateNewMessageAsReplyAll:
                    if (_selectedMessage._index != -1)
                    {
                        // The account's own address from settings is passed in for building the
                        // reply-all recipients.
                        _newMessage = _selectedMessage.CreateReplyAll(Settings.Default.EmailAddress);
                    }
                    break;

                case CreateNewMessageOption.CreateNewMessageFromDrafts:
                    _newMessage = _selectedMessage.CreateCopyFromDrafts();
                    // Remembered so DeleteCopyOfRecreatedDraftMessage can remove the original
                    // draft once the copy is saved or queued.
                    _selectedMessageCopyFromDrafts = _selectedMessage;
                    break;

                case CreateNewMessageOption.CreateNewMessageFromSent:
                    _newMessage = _selectedMessage.CreateCopy();
                    break;

                default:
                    _newMessage = new NewMessage();
                    break;
            }

            _scrollincrementNewMessageText = 0;
            _scrolloffsetNewMessageAttachments = 0;
            // Tells the contacts document to reset its scroll when its page closes.
            _contactsDocument.ResetScrollOffsetOnPageClose = true;

            if (MessageCreated != null)
                MessageCreated(this, EventArgs.Empty);
        }

        /// <summary>
        /// A message with no recipients is not queued: the user is told, it is saved as a draft,
        /// and the method returns. A missing subject is filled from the body. A blank message
        /// reaches no folder, but the selection is still reloaded and MessageSelected fires.
        /// </summary>
        public void MoveNewMessageToOutbox()
        {
            if (!_newMessage.HasRecipients)
            {
                CommunicatorMessageBox.Show(Resources.PLUGIN_NAME, Resources.NEW_MESSAGE_TO_OUTBOX_NO_RECEIVER_SET, VsMsgBoxType.OkOnly, VsMsgBoxIcon.Information);
                SaveNewMessage();
                return;
            }

            if (string.IsNullOrEmpty(_newMessage.Subject))
                _newMessage.SetDefaultSubject(Utils.CutToLastWordOrFirstSentence(_newMessage.BodyText));

            if (NewMessageIsNotBlank(_newMessage))
            {
                _folders.NewItemToOutbox(_newMessage);
                DeleteCopyOfRecreatedDraftMessage();
            }

            // The selected message is fetched again from its folder at the same index, because
            // queuing can change what that folder holds.
            _selectedMessage = _folders.GetMessage(_selectedFolder, _selectedMessage._index);

            _scrollOffsetSelectedMessageAttachments = 0;
            _scrollincrementsSelectedMessageText    = 0;

            _selectedAttachmentIndex = 0;
            EventHelper.Fire(MessageSelected, this, EventArgs.Empty);
        }

        /// <summary>
        /// Stores the message through the folder store, removes any drafts original, and reloads
        /// the selected message at its index. Unlike MoveNewMessageToOutbox, it raises no event.
        /// </summary>
        public void SaveNewMessage()
        {
            _folders.SaveNewItem(_newMessage);
            DeleteCopyOfRecreatedDraftMessage();

            _selectedMessage = _folders.GetMessage(_selectedFolder, _selectedMessage._index);

            _scrollOffsetSelectedMessageAttachments = 0;
            _scrollincrementsSelectedMessageText = 0;
            _selectedAttachmentIndex = 0;
        }

        /// <summary>
        /// Marks the remembered original as deleted before handing it to DeleteMessage; nothing
        /// happens when the new message was not made from drafts.
        /// </summary>
        private void DeleteCopyOfRecreatedDraftMessage()
        {
            if (_selectedMessageCopyFromDrafts != null)
            {
                _selectedMessageCopyFromDrafts._folderType = FOLDER_TYPES.FT_DELETED;
                _folders.DeleteMessage(_selectedMessageCopyFromDrafts);
            }
        }

        /// <summary> Check if all settings have been provided for Send/Receive to go ahead </summary>
        internal static bool IsSendReceivedConfigured()
        {
            // All six server, address and account settings must differ from ""; one empty value
            // makes this false.
            return Settings.Default.SMTPServer      != ""
                   && Settings.Default.POP3Server   != ""
                   && Settings.Default.EmailAddress != ""
                   && Settings.Default.UserName     != ""
                   && Settings.Default.POP3Account  != ""
                   && Settings.Default.POP3Password != "";
        }

        /// <summary>
        /// Returns true only when a transfer was started. False comes from a suspended state,
        /// missing settings, a failed dial-up, or a monitor check already running. The outbox count
        /// is recorded before any of these checks, and the refused-download flag is cleared.
        /// </summary>
        public bool SendAndReceiveInDisplay(IntPtr hwndParent)
        {
            if (_isEmailReceiveSuspended)
            {
                ShowEmailReceiveSuspendedNotification();
                return false;
            }
            _messagesInOutboxBeforeSend = _folders.GetCount(FOLDER_TYPES.FT_OUTBOX);

            Settings.Default.HasRefusedDownloadInThisSession = false;

            if (!IsSendReceivedConfigured())
            {
                ShowSendReceiveNotConfiguredDialog();
                return false;
            }

            _conMan = new ConnectionManager(hwndParent);
            _mustDisconnect = false;
            if (!_conMan.Connected)
            {
                // A successful dial-up sets the flag to drop the link after the run. A failed
                // dial-up returns false without starting the transfer.
                if (_conMan.Connect(Resources.PLUGIN_NAME))
                {
                    _mustDisconnect = true;
                }
                else
                {
                    return false;
                }
            }

            // A check by the monitor is already running, so the run is abandoned; a link dialled
            // just above is dropped first.
            if (_newMessageMonitor.IsChecking)
            {
                if (_mustDisconnect)
                {
                    _conMan.Disconnect();
                }
                return false;
            }

            Session.Default.LastTimeCheckedForEmail = DateTime.Now;

            // The manager is given the current folders and accountant, the monitor is stopped so
            // it does not check during the transfer, and the run is started as a GUI action.
            _upAndDownLoadManager.DoSend = true;
            _upAndDownLoadManager.DoReceive = true;
            _upAndDownLoadManager.Folders = _folders;
            _upAndDownLoadManager.DownloadAccountant = _downloadAccountant;
            _newMessageMonitor.Stop();
            _upAndDownLoadManager.Start(ActionInvokeType.GUI);

            return true;
        }

        /// <summary>
        /// Called when a transfer ends. The monitor timer is reset, and if the run changed the
        /// folder being viewed (new mail in the inbox, or sent mail from the outbox) the list goes
        /// to the top with an empty selection; only the inbox case flags a popup.
        /// </summary>
        private void UpAndDownLoadManagerEnded(object sender, EventArgs eventArgs)
        {
            _newMessageMonitor.ResetTimer();

            if (_selectedFolder == FOLDER_TYPES.FT_INBOX && _upAndDownLoadManager.NewMessagesWasReceived)
            {
                _scrolloffsetSelectedFolder = 0;
                _selectedMessage = new SelectedMessage();
                _scrollOffsetSelectedMessageAttachments = 0;
                _scrollincrementsSelectedMessageText = 0;
                _selectedAttachmentIndex = 0;
                _newUnhandledMessageRecieved = true;
            }
            else if (_selectedFolder == FOLDER_TYPES.FT_OUTBOX && _upAndDownLoadManager.NewMessagesWasSent)
            {
                _scrolloffsetSelectedFolder = 0;
                _selectedMessage = new SelectedMessage();
                _scrollOffsetSelectedMessageAttachments = 0;
                _scrollincrementsSelectedMessageText = 0;
                _selectedAttachmentIndex = 0;
            }

            int messagesInOutboxNow = _folders.GetCount(FOLDER_TYPES.FT_OUTBOX);
            // With 3 queued at the start and 1 left, sent is 3 - 1 = 2 and not sent is 3 - 2 = 1.
            int messagesSent        = _messagesInOutboxBeforeSend - messagesInOutboxNow;
            int messagesNotSent     = _messagesInOutboxBeforeSend - messagesSent;
            // Only a run that sent (SendAndReceiveInDisplay) has a baseline to count from.
            if (_upAndDownLoadManager.DoSend)
            {
                ShowPostSendReceiveDialogs(messagesSent, messagesNotSent);
            }

            // Cleared so a later receive-only run starts with no stale baseline.
            _messagesInOutboxBeforeSend = 0;

            if (_mustDisconnect)
            {
                _conMan.Disconnect();
            }

            RefreshUi();
            OnUpDownLoadEnded();
        }

        /// <summary>
        /// Opens the new-mail popup only when new inbox mail arrived, the run view is active, the
        /// page has none of the four button types checked by IsCurrentlyOnEmailPage, and popups are
        /// allowed. An open popup is closed before a new one replaces its id. The flag is cleared
        /// whether or not a popup opened.
        /// </summary>
        private void OnUpDownLoadEnded()
        {
            if (_newUnhandledMessageRecieved && _displayDocument.RunView && !IsCurrentlyOnEmailPage() && Settings.Default.AllowEmailPopup)
            {
                if (_displayDocument.Application.Tools.NavigationHandler.IsGlobalPopupOpen(_pendingPopupId))
                    _displayDocument.Application.Tools.NavigationHandler.CloseGlobalPopup(_pendingPopupId);
                _pendingPopupId = _displayDocument.Application.Tools.NavigationHandler.OpenGlobalPopup(_pendingPopupFileName, true);
            }
            _newUnhandledMessageRecieved = false;
        }

        /// <summary>
        /// Stops the timer so the tick runs once, then closes the popup if one was opened and
        /// refreshes the window.
        /// </summary>
        private void PendingPopupTimerTick(object sender, EventArgs e)
        {
            _pendingPopupTimer.Stop();

            if (_pendingPopupId != -1)
            {
                _displayDocument.Application.Tools.NavigationHandler.CloseGlobalPopup(_pendingPopupId);
                _displayDocument.Application.Tools.Window.Refresh();
            }
        }

        /// <summary>
        /// Returns true when the page shown has any of the four listed button types, and false when
        /// it has none or the handler is null.
        /// </summary>
        private bool IsCurrentlyOnEmailPage()
        {
            ButtonTypeHandler buttonTypes = DisplayDocument.Application.Tools.ButtonTypeHandler;

            if (buttonTypes == null)
                return false;

            if (buttonTypes.HasButtonType("{E8C42929-E96B-4fbe-90F8-2B0EFAB9D780}"))
                return true;

            if (buttonTypes.HasButtonType("{3EBEFCB5-45EE-4f96-8902-D948BEAA0F9F}"))
                return true;

            if (buttonTypes.HasButtonType("{458F2722-1434-4470-874E-44A17C2E4E5A}"))
                return true;

            if (buttonTypes.HasButtonType("{B48C8EF8-BB9D-4881-9C66-4EFE30EBF18B}"))
                return true;

            return false;
        }



        /// <summary>
        /// Shows dialogs depending on if messages were sent and/or if some messages were not sent
        /// and the settings reflects this. Show separate dialogs depending on if some messages
        /// were not sent successfully and/or if one or more messages were sent successfully.
        /// </summary>
        /// <param name="messagesSent">Number of messages sent successfully in this last Send/Receive</param>
        /// <param name="messagesNotSent">Number of messages not sent successfully in this last Send/Receive</param>
        private void ShowPostSendReceiveDialogs(int messagesSent, int messagesNotSent)
        {
            // Both dialogs can show after one run; the positive one decides for itself whether its
            // case applies.
            if (Settings.Default.ShowPositiveSendResultDialog)
            {
                ShowPositiveSendResultDialog(messagesSent, messagesNotSent);
	        }

            // & evaluates both operands, which are plain values here, so it acts as "and".
            if (messagesNotSent > 0 & Settings.Default.ShowNegativeSendResultDialog)
            {
                ShowNegativeSendResultDialog(messagesSent, messagesNotSent);
            }
        }

        /// <summary>
        /// Reports success only when nothing failed or failure reports are off. One sent message
        /// names its subject and main receiver, read from item 0 of the sent folder; more than one
        /// shows only the count. Zero sent shows nothing.
        /// </summary>
        private void ShowPositiveSendResultDialog(int messagesSent, int messagesNotSent)
        {
            if(messagesSent == 1
               & (messagesNotSent == 0
                  | !Settings.Default.ShowNegativeSendResultDialog))
            {
                string subject = _folders.GetMessage(FOLDER_TYPES.FT_SENT, 0).Subject;
                // A null subject passes through unchanged; only one longer than 64 characters is
                // shortened.
                if (subject != null && subject.Length > _messageSentPopupMaxSubjectLength)
                {
                    subject = subject.Substring(0, _messageSentPopupMaxSubjectLength) + "...";
                }
                // One message sent successfully, give user feedback of which
                string msgText = string.Format(
                    Resources.POSITIVE_SEND_RESULT_ONE, 
                    subject,
                    _folders.GetMessage(FOLDER_TYPES.FT_SENT, 0).GetMainReceiverAddress());
                    CommunicatorMessageBox.Show(Resources.PLUGIN_NAME, msgText);
            }
            else if(messagesSent > 1
                    & (messagesNotSent == 0
                       | !Settings.Default.ShowNegativeSendResultDialog))
            {
                string msgText = string.Format(
                    Resources.POSITIVE_SEND_RESULT_MANY, messagesSent);
                CommunicatorMessageBox.Show(Resources.PLUGIN_NAME, msgText);
            }
        }

        /// <summary>
        /// Called only when at least one message failed. One failure with none sent names that
        /// message, read from outbox item 0; any other mix shows counts, e.g. 2 failed of 5.
        /// Answering No deletes the failed messages, while Yes leaves them queued.
        /// </summary>
        private void ShowNegativeSendResultDialog(int messagesSent, int messagesNotSent)
        {
            if (messagesNotSent == 1 & messagesSent == 0)
            {
                string msgText = string.Format(
                    Resources.NEGATIVE_SEND_RESULT_ONE,
                    _folders.GetMessage(FOLDER_TYPES.FT_OUTBOX, 0).Subject,
                    _folders.GetMessage(FOLDER_TYPES.FT_OUTBOX, 0).GetMainReceiverAddress());

                if (CommunicatorMessageBox.Show(
                    Resources.PLUGIN_NAME, msgText, VsMsgBoxType.YesNo, VsMsgBoxIcon.Question) == VsMsgBoxResult.No)
                {
                    SelectedMessage messageNotSent = _folders.GetMessage(FOLDER_TYPES.FT_OUTBOX, 0);
                    _folders.DeleteMessage(messageNotSent);
                }
            }
            else
            {
                string msgText = string.Format(
                    Resources.NEGATIVE_SEND_RESULT_MANY,
                    messagesNotSent,
                    messagesNotSent + messagesSent);

                if (CommunicatorMessageBox.Show(
                    Resources.PLUGIN_NAME, msgText, VsMsgBoxType.YesNo, VsMsgBoxIcon.Question) == VsMsgBoxResult.No)
                {
                    // Go backwards from index of last message not sent
                    for(int i = messagesNotSent - 1; i >= 0; i--)
                    {
                        SelectedMessage messageNotSent = _folders.GetMessage(FOLDER_TYPES.FT_OUTBOX, i);
                        _folders.DeleteMessage(messageNotSent);
                    }
                }
            }
        }

        private static void ShowSendReceiveNotConfiguredDialog()
        {
            CommunicatorMessageBox.Show(
                Resources.PLUGIN_NAME, Resources.WARNING_SEND_RECEIVE_NOT_CONFIGURED, VsMsgBoxType.OkOnly, VsMsgBoxIcon.Information);
        }

        private static void ShowEmailReceiveSuspendedNotification()
        {
            CommunicatorMessageBox.Show(
                Resources.PLUGIN_NAME, Resources.WARNING_SEND_RECEIVE_SUSPENDED, VsMsgBoxType.OkOnly, VsMsgBoxIcon.Information);
        }

        /// <summary>
        /// Starts a receive-only run; a suspended state returns silently, and missing settings show
        /// the dialog. DoSend set to false keeps UpAndDownLoadManagerEnded from showing send
        /// results for this run.
        /// </summary>
        private void Receive(ActionInvokeType invokeType)
        {
            if (_isEmailReceiveSuspended)
            {
                return;
            }

            if (!IsSendReceivedConfigured())
            {
                ShowSendReceiveNotConfiguredDialog();
                return;
            }

            _upAndDownLoadManager.DoSend          = false;
            _upAndDownLoadManager.DoReceive       = true;
            _upAndDownLoadManager.Folders         = _folders;
            _upAndDownLoadManager.DownloadAccountant = _downloadAccountant;
            _newMessageMonitor.Stop();
            _upAndDownLoadManager.Start(invokeType);

            Session.Default.LastTimeCheckedForEmail = DateTime.Now;

            // When the inbox is shown, the list goes to the top and the selection is cleared once
            // the run has been started.
            if (_selectedFolder == FOLDER_TYPES.FT_INBOX)
            {
                _scrolloffsetSelectedFolder = 0;
                _selectedMessage = new SelectedMessage();
                _scrollOffsetSelectedMessageAttachments = 0;
                _scrollincrementsSelectedMessageText = 0;
                _selectedAttachmentIndex = 0;
            }
        }

        /// <summary>
        /// The index is kept before deleting so the selection can move to the neighbouring message.
        /// The list offset, attachment and text positions then reset and the UI refreshes.
        /// </summary>
        public void DeleteSelectedMessage()
        {
            int oldSelectedMessageIndex = _selectedMessage._index;
            _folders.DeleteMessage(_selectedMessage);

            UpdateSelectedMessage(oldSelectedMessageIndex);
            UpdateFolderScrollOffset();

            _scrollOffsetSelectedMessageAttachments = 0;
	        _scrollincrementsSelectedMessageText = 0;

            _selectedAttachmentIndex = 0;
            RefreshUi();
        }

        /// <summary>
        /// Does nothing without a display document or with no selected message (_index -1). When
        /// the message lies above the offset or past offset plus the page's folder-button count,
        /// the list pages back: offset 10, 5 buttons and message 8 give offset 5.
        /// </summary>
        private void UpdateFolderScrollOffset()
        {
            if (DisplayDocument == null)
                return;
            
            var messageIndex = _selectedMessage._index;
            if (messageIndex > -1)
            {
                int buttonCount = DisplayDocument.Display.ActivePage.GetButtonCountByType("{B48C8EF8-BB9D-4881-9C66-4EFE30EBF18B}");
                if (_scrolloffsetSelectedFolder > messageIndex || _scrolloffsetSelectedFolder + buttonCount < messageIndex)
                {
                    ScrollFolderUp(buttonCount);
                }
            }
        }

        /// <summary>
        /// Empties the deleted-items folder and clears the selection, whichever folder is shown.
        /// </summary>
        public void ClearDeletedItems()
        {
            _folders.PurgeFolder(FOLDER_TYPES.FT_DELETED);
            _selectedMessage = new SelectedMessage();

            _scrollOffsetSelectedMessageAttachments = 0;
            _scrollincrementsSelectedMessageText = 0;

            _selectedAttachmentIndex = 0;
            RefreshUi();
        }

        /// <summary>
        /// Same follow-up as a delete, but a failed restore returns before any selection change or
        /// refresh.
        /// </summary>
        public void RestoreSelectedMessage()
        {
            int oldSelectedMessageIndex = _selectedMessage._index;
            if (!_folders.RestoreDeletedItem(_selectedMessage))
                return;

            UpdateSelectedMessage(oldSelectedMessageIndex);
            UpdateFolderScrollOffset();

            _scrollOffsetSelectedMessageAttachments = 0;
            _scrollincrementsSelectedMessageText = 0;

            _selectedAttachmentIndex = 0;
            RefreshUi();
        }

        public string GetFriendlyRecipientName(string recipientAddress)
        {
            return ContactsDocument.Contacts.GetContactFriendlyNameByAddress(recipientAddress);
        }

        /// <summary>
        /// Reloads the messages in the folder store, then fires the three UI events.
        /// </summary>
        public void RefrehEmails()
        {
            _folders.RefreshEmails();
            RefreshUi();
        }

        /// <summary>
        /// Fires selection, scroll and content events in that order so the view redraws all three
        /// parts.
        /// </summary>
        private void RefreshUi()
        {
            EventHelper.Fire(MessageSelected, this, EventArgs.Empty);
            EventHelper.Fire(FolderScrolled, this, EventArgs.Empty);
            EventHelper.Fire(FolderContentChanged, this, EventArgs.Empty);
        }

        /// <summary>
        /// With items left, the first item of the folder loses its unread mark and the message
        /// before the old index becomes selected; an empty folder gets an empty selection.
        /// </summary>
        private void UpdateSelectedMessage(int oldSelectedMessageIndex)
        {
            if (SelectedFolderCount > 0)
            {
                _folders.RemoveMessageStatus(_selectedFolder, 0, MESSAGE_STATE.MS_UNREAD);
                int newSelectedMessageIndex = GetNewSelectedMessageIndex(oldSelectedMessageIndex);
                _selectedMessage = _folders.GetMessage(_selectedFolder, newSelectedMessageIndex);
            }
            else
                _selectedMessage = new SelectedMessage();
        }

        /// <summary>
        /// Old index 3 gives 2; 0 or -1 gives 0, the top of the folder.
        /// </summary>
        private int GetNewSelectedMessageIndex(int oldSelectedMessageIndex)
        {
            if(oldSelectedMessageIndex > 0 && SelectedFolderCount > 0)
            {
                return oldSelectedMessageIndex - 1;
            }
            else
                return 0;
        }

        private void OnPageClose()
        {
            if (_contactsDocument != null) 
            {
                _contactsDocument.OnPageClose();
            }
        }

        /// <summary>
        /// A name or address that matches no contact is added as both name and address. For a
        /// group, only member addresses that match no contact are added; members found as contacts
        /// are not added. A single contact adds its stored name and address.
        /// </summary>
        private void AddContactToNewMessage(string nameOrAddress)
        {
            Contact containerToEdit = ContactsDocument.Contacts.GetContactByAddressOrName(nameOrAddress);

            if (containerToEdit == null)
            {
                _newMessage.AddRecipient(nameOrAddress, nameOrAddress, RECIPIENT_TYPE.RT_NORMAL);
            }
            else if (containerToEdit.IsGroup)
            {
                string[] groupEmailAddressesNotMine = containerToEdit.EmailAddressesOfGroup;
                foreach (string groupEmailAddress in groupEmailAddressesNotMine)
                {
                    Contact contactInGroupItem = ContactsDocument.Contacts.GetContactByAddressOrName(groupEmailAddress);

                    if (contactInGroupItem == null)
                    {
                        _newMessage.AddRecipient(groupEmailAddress, groupEmailAddress, RECIPIENT_TYPE.RT_NORMAL);
                    }
                }
            }
            else
            {
                _newMessage.AddRecipient(containerToEdit.Name, containerToEdit.EmailAddress, RECIPIENT_TYPE.RT_NORMAL);
            }
        }

        /// <summary>
        /// Builds a blank message, addresses it, sets subject and body, queues it, and starts a
        /// send/receive. When no recipient got added, MoveNewMessageToOutbox saves a draft instead,
        /// yet the send/receive still starts.
        /// </summary>
        public void SendEmail(string nameOrAddress, string subject, string message, IntPtr hwndParent, bool inDialog)
        {
            CreateNewMessage(CreateNewMessageOption.CreateNewMessageAsBlank);
            AddContactToNewMessage(nameOrAddress);
            _newMessage.Subject = subject;
            _newMessage.BodyText = message;
            MoveNewMessageToOutbox();
            SendAndReceiveInDisplay(hwndParent);
        }

        private void RemoveFromServerAfterDays()
        {
            // Creates the task only when the setting is on; otherwise no executor exists and
            // Uninitialize skips disposing it.
            if (Settings.Default.bRemoveFromServerAfterDays)
            {
                // The day count is taken from settings when Initialize runs. Changes made in the
                // configure dialog take effect because that dialog calls Initialize again. The task
                // runs on a timer thread, so it reads the store through a repository of its own (as
                // the importer does): one context used by two threads at once crashes.
                _removeMessagesTaskExecutor = new TaskExecutor(new RemoveAfterDaysTask(new MessageRepository(), _mailService,  
                    Settings.Default.nRemoveFromServerAfterDays, Settings.Default.POP3Account));
                // 1000 * 60 * 60 * 24 is 86,400,000, the number of milliseconds in one day,
                // computed as a long because of the L suffix.
                _removeMessagesTaskExecutor.Start(1000L * 60 * 60 * 24);
            }
        }

        /// <summary>
        /// True when the subject or body has text, or any attachment exists; empty subject and body
        /// with no attachments counts as blank.
        /// </summary>
        private bool NewMessageIsNotBlank(NewMessage newMessage)
        {
            return !(string.IsNullOrEmpty(newMessage.Subject) && string.IsNullOrEmpty(newMessage.BodyText)) || newMessage.AttachmentsCount > 0;
        }

        /// <summary>
        /// Ignores the signal when the run view is off or when Uninitialize has cleared the
        /// accountant. Otherwise it either downloads in the background at once, or asks with the
        /// count and records a refusal in settings.
        /// </summary>
        private void NewMessageMonitorNewMessagesWaiting(int count)
        {
            if (DisplayDocument.RunView == false || _downloadAccountant == null)
            {
                return;
            }
            if (Settings.Default.StartDownLoadAutomaticallyAfterCheck)
            {
                Receive(ActionInvokeType.BackGround);
            }
            else
            {
                if (CommunicatorMessageBox.Show(Resources.PLUGIN_NAME, string.Format(Resources.FOUND_N_NEW_MESSAGES_ON_SERVER_DOWNLOAD_QUESTION, count),
                                                VsMsgBoxType.YesNo, VsMsgBoxIcon.Question) == VsMsgBoxResult.Yes)
                {
                    Settings.Default.HasRefusedDownloadInThisSession = false;
                    Receive(ActionInvokeType.GUI);
                }
                else
                {
                    Settings.Default.HasRefusedDownloadInThisSession = true;
                }
            }
        }

        public void InsertWelcomeMessage()
        {
            _folders.InsertWelcomeMessage();
        }

        /// <summary>
        /// Values start at 1; CreateNewMessage gives any unlisted value, such as 0, a blank
        /// message.
        /// </summary>
        public enum CreateNewMessageOption : int
        {
            CreateNewMessageAsBlank = 1,
            CreateNewMessageAsForward = 2,
            CreateNewMessageAsReply = 3,
            CreateNewMessageAsReplyAll = 4,
            CreateNewMessageFromDrafts = 5,
            CreateNewMessageFromSent = 6
        }
    }

}
