/*
 * Keeps mail folders as messages in one repository, told apart by their Type field, and moves a
 * message between folders by changing that field and saving it again. Per-folder counts are cached
 * in fields. UpdateFolderItemsCount refreshes them when the repository raises ItemSaved or
 * ItemDeleted, and GetCount, GetMessage and AddMessage read them. A selected folder and index are
 * tracked, and AddMessage, PurgeFolder and Uninitialize reset the index to -1. Initialize must run
 * before counts or messages are used, since it subscribes to the repository events and loads the
 * first counts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanriNia.Communicator.EmailEngine.MailStore; 

namespace LanriNia.Communicator.EmailEngine
{
    public class Folders : IDisposable
    {
        public const string FolderNameInbox = "Inbox";
        public const string FolderNameOutbox = "Outbox";
        public const string FolderNameSent = "Sent Items";
        public const string FolderNameDeleted = "Deleted Items";
        public const string FolderNameDrafts = "Drafts";

        /// <summary>
        /// Repository that holds the messages of every folder. The constructor sets it and
        /// Initialize replaces it, and only the instance passed to Initialize receives the event
        /// handlers.
        /// </summary>
        private IRepository<Message> _messageRepository;

        /// <summary>
        /// Folder and index of the current selection; an index of -1 means a folder with no message
        /// chosen.
        /// </summary>
        private FOLDER_TYPES _selectedMessageFolder;
        private int _selectedMessageIndex;

        public Folders(LanriNia.Communicator.EmailEngine.MailStore.IRepository<Message> messageRepository)
        {
            _messageRepository = messageRepository;
        }

        ~Folders()
        {
            CleanUp();
        }

        private void CleanUp()
        {

        }

        public void Dispose()
        {
            CleanUp();
            GC.SuppressFinalize(this);
        }

        #region Properties

        private int _inboxTotalCount;   // Count on total to show up in folder.
        public int InboxTotalCount { get { return _inboxTotalCount; } }

        private int _inboxUnreadCount;  // Count of unreads.
        public int InboxUnreadCount { get { return _inboxUnreadCount; } }

        private int _outboxCount;
        public int OutboxCount { get { return _outboxCount; } }

        private int _sentCount;
        public int SentCount { get { return _sentCount; } }

        private int _deletedCount;
        public int DeletedCount { get { return _deletedCount; } }

        private int _draftsCount;
        public int DraftsCount { get { return _draftsCount; } }

        /// <summary>
        /// Reads or writes the cached count of the selected folder; folders without a count field
        /// read as 0.
        /// </summary>
        private int SelectedFolderCount
        {
            get { return GetCount(_selectedMessageFolder); }
            set { SetCount(_selectedMessageFolder, value); }
        }

        #endregion

        #region Public

        /// <summary>
        /// Returns true only when the mail store was NotOpen, moving it to JustOpened; a store
        /// already open returns false. Each call subscribes another pair of handlers to the
        /// repository passed in.
        /// </summary>
        public bool Initialize(IRepository<Message> messageRepository)
        {
            _messageRepository = messageRepository;

            SelectFolder(FOLDER_TYPES.FT_INBOX); // select inbox messages..
            // A save that did not renew the repository cache refreshes only the inbox unread
            // count; folder totals are recounted only when CacheRenewed is true.
            _messageRepository.ItemSaved += (s, e) => UpdateFolderItemsCount(e.CacheRenewed);
            _messageRepository.ItemDeleted += (s, e) => UpdateFolderItemsCount(true);
            UpdateFolderItemsCount(true);   // get initial count

            // Set the Mail Store state - important this is set after the messages have been loaded from the datastore..
            if (MailstoreFactory.MailstoreState == MailstoreState.NotOpen)
            {
                MailstoreFactory.MailstoreState = MailstoreState.JustOpened;
                return true;
            }
            return false;
        }

        public void Uninitialize()
        {
            _selectedMessageFolder = default(FOLDER_TYPES);
            _selectedMessageIndex = -1;
        }

        public void SetMessageStatus(FOLDER_TYPES ftFolder, int nIndex, int state)
        {
        }

        /// <summary>
        /// Only the unread flag is cleared, whatever state is passed in, and a message that is
        /// already read is not saved again.
        /// </summary>
        public void RemoveMessageStatus( FOLDER_TYPES ftFolder, int nIndex, MESSAGE_STATE state )
        {
            SelectedMessage objMessage = GetMessage( ftFolder, nIndex );
            if (objMessage.MessageObject.IsUnread)
            {
                objMessage.MessageObject.IsUnread = false;      // remove unread flag..
                _messageRepository.Save(objMessage.MessageObject, false);   // save the change without updating the cache
            }
        }

        public void SelectFolder( FOLDER_TYPES ftype )
        {
            SelectMessage( ftype, -1 );
        }


        public void SelectMessage( FOLDER_TYPES ftype, int nIndex )
        {
            // Selecting the same folder and index again changes nothing.
            if( _selectedMessageFolder == ftype && _selectedMessageIndex == nIndex )
                return;

            _selectedMessageFolder = ftype;
            _selectedMessageIndex = nIndex;
        }

        public SelectedMessage GetMessage( FOLDER_TYPES ftFolder, int nIndex )
        {
            // Returns an empty SelectedMessage for index -1, for an index at or past the folder's
            // cached count, or for the FT_NEW folder. Otherwise it returns the nIndex-th message
            // whose Type matches the folder, tagged with that index and folder. With an inbox
            // count of 3, index 3 gives an empty result.
            if (nIndex == -1 || nIndex >= GetCount(ftFolder) || ftFolder == FOLDER_TYPES.FT_NEW)
                return new SelectedMessage();

            var message = _messageRepository.GetByIndex(m => m.Type == (int)ftFolder, nIndex);

            return new SelectedMessage(message)
            {
                _index = nIndex,
                _folderType = ftFolder
            };
        }

        public HashSet<string> GetAllMessageIds(string username)
        {
            // Messages stored with no account are included for every user, and duplicate server
            // IDs collapse into one entry in the set.
            var ids = _messageRepository.GetByPredicate(m => m.Account == username || m.Account == String.Empty || m.Account == null).Select(n => n.MsgServerID).ToList(); 
            return new HashSet<string>(ids);
        }



        /// <summary>
        /// Move an item from the outbox to the sent items folder after it has been sent successfully
        /// </summary>
        /// <param name="objMessage"></param>
        public bool OutBoxItemToSent(SelectedMessage objMessage)
        {
            if (objMessage._folderType != FOLDER_TYPES.FT_OUTBOX)
                return false;

            if (objMessage._index < 0 || _messageRepository == null)
                return false;

            // Add to the sent folder
            var newIndex = AddMessage(FOLDER_TYPES.FT_SENT, objMessage.MessageObject);

            // AddMessage returns the Sent folder's cached count, so 0 is read as a failed add; the
            // message then keeps its Outbox index and folder.
            if (newIndex != 0) // add was successfull.
            {
                objMessage._index = newIndex;
                objMessage._folderType = FOLDER_TYPES.FT_SENT;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Restore an item in the deleted items folder to its previous folder
        /// </summary>
        /// <param name="objMessage"></param>
        public bool RestoreDeletedItem(SelectedMessage objMessage)
        {
            // Any message in Deleted Items returns true; one with no DeletedFromType stays where
            // it is.
            if (objMessage._folderType == FOLDER_TYPES.FT_DELETED)
            {
                // Select message.
                SelectMessage(objMessage._folderType, objMessage._index);

                var message = objMessage.MessageObject;
                if (message.DeletedFromType != null)
                {
                    // Move message back to the original folder
                    objMessage._index = AddMessage((FOLDER_TYPES)message.DeletedFromType.Value, message);
                    objMessage._folderType = (FOLDER_TYPES)message.DeletedFromType.Value;
                }

                return true;
            }
            return false;
        }

        public void SaveNewItem(NewMessage userMessage)
        {
            var index = AddMessage(FOLDER_TYPES.FT_DRAFTS, userMessage.GetEntityMessage);

            // A returned Drafts count of 0 leaves DraftsIndex as it was.
            if (index != 0)
            {
                userMessage.DraftsIndex = index;
            }
        }

        public void NewItemToOutbox(NewMessage newMessage)
        {
            AddMessage(FOLDER_TYPES.FT_OUTBOX, newMessage.GetEntityMessage);
            // DraftsIndex becomes -1 whatever AddMessage returned.
            newMessage.DraftsIndex = -1;
        }

        /// <summary>
        /// Attempt to delete a message from a folder
        /// </summary>
        /// <param name="objMessage"></param>
        public void DeleteMessage(SelectedMessage objMessage)
        {
            if (CannotDeleteMessage(objMessage))
                return;

            // Select correct folder and message.
            SelectMessage(objMessage._folderType, objMessage._index);

            var oldFolder = objMessage._folderType;
            // A message already in Deleted Items goes to the hidden folder. Any other message goes
            // to Deleted Items, with its origin recorded for RestoreDeletedItem.
            if (objMessage._folderType == FOLDER_TYPES.FT_DELETED)
            {
                PermanentlyDeleteMessage(objMessage);
            }
            else
            {
                MoveToDeletedFolder(objMessage, oldFolder);
            }
        }

        private void PermanentlyDeleteMessage(SelectedMessage objMessage)
        {
            // Attachments are cleared before the message is saved to the hidden folder. GetCount
            // has no case for FT_HIDDEN, so the index set here is always 0, and the folder type is
            // left unchanged.
            objMessage.MessageObject.ClearAllAttachments();

            var message = objMessage.MessageObject;

            objMessage._index = AddMessage(FOLDER_TYPES.FT_HIDDEN, message);
        }

        

        private void MoveToDeletedFolder(SelectedMessage objMessage, FOLDER_TYPES oldFolder)
        {
            var message = objMessage.MessageObject;
            message.DeletedFromType = (int)oldFolder;
            objMessage._index = AddMessage(FOLDER_TYPES.FT_DELETED, message);
            objMessage._folderType = FOLDER_TYPES.FT_DELETED;
        }

        private bool CannotDeleteMessage(SelectedMessage objMessage)
        {
            // A folder value of 0 is the enum's default, as left by Uninitialize and PurgeFolder,
            // so a message with no folder is refused.
            if( objMessage._folderType == FOLDER_TYPES.FT_NEW || objMessage._folderType == 0)
                return true;

            if( objMessage._index < 0 )
                return true;

                return false;
        }

        #endregion

        public bool AddMessageToInbox(LanriNia.Communicator.EmailEngine.MailStore.Message message)
        {
            if (_messageRepository == null)
                return false;

            // Add to inbox
            int result = AddMessage(FOLDER_TYPES.FT_INBOX, message);

            // The inbox count is never negative, so once the repository is set this returns true.
            return (result >= 0);
        }

        public int GetCount(FOLDER_TYPES ftFolder)
        {
            // Folders without a case, such as FT_NEW and FT_HIDDEN, count as 0.
            int count = 0;
            switch (ftFolder)
            {
                case FOLDER_TYPES.FT_INBOX:
                    count = InboxTotalCount;
                    break;
                case FOLDER_TYPES.FT_OUTBOX:
                    count = OutboxCount;
                    break;
                case FOLDER_TYPES.FT_SENT:
                    count = SentCount;
                    break;
                case FOLDER_TYPES.FT_DELETED:
                    count = DeletedCount;
                    break;
                case FOLDER_TYPES.FT_DRAFTS:
                    count = DraftsCount;
                    break;
            }
            
            return count;
        }

        public void RefreshEmails()
        {
            // this should only be run when we dont know the state of the DB
            // forces a full refresh of all messages in all folders and simulates a restart..
            UpdateFolderItemsCount(true);
        }

        private int AddMessage(FOLDER_TYPES ftFolder, Message message)
        {
            SelectFolder(ftFolder);
            // An Id above 0 marks a message already stored, so only messages saved for the first
            // time have their attachments written to disk after the save.
            var itemExists = message.Id > 0;
            message.Type = (int)ftFolder;        

            // A message without a date gets the current local time.
            if (message.Date == DateTime.MinValue)
            {
                message.Date = DateTime.Now;
            }

            _messageRepository.Save(message);
            
            if (!itemExists)
            {
                SaveNewMessageAttachmentsToFileSystem(message);
            }

            _selectedMessageIndex = -1;

            // Returns the target folder's cached count as it stands after the save. That count
            // includes the new message only if an ItemSaved handler recounted the folder, and it
            // is 0 for folders without a count.
            return SelectedFolderCount;
        }

        private void SaveNewMessageAttachmentsToFileSystem(Message message)
        {
            foreach (var msgAttachment in message.Attachments)
            {
                msgAttachment.Save();
            }
        }

        public void InsertWelcomeMessage()
        {
            var welcomeMessage = new Message();
            welcomeMessage.AddRecipient(Resources.WELCOME_MESSAGE_FROM, Resources.WELCOME_MESSAGE_FROM_ADDRESS, RECIPIENT_TYPE.RT_SENDER);
            welcomeMessage.AddRecipient(Resources.WELCOME_MESSAGE_TO, string.Empty, RECIPIENT_TYPE.RT_NORMAL);
            welcomeMessage.Subject = Resources.WELCOME_MESSAGE_SUBJECT;
            welcomeMessage.Body = Resources.WELCOME_MESSAGE_TEXT;
            AddMessage(FOLDER_TYPES.FT_INBOX, welcomeMessage);
        }

        private void UpdateFolderItemsCount( bool updateAll )
        {
            // Inbox total
            if (updateAll)
            {
                _inboxTotalCount = _messageRepository.GetAll().Count(m => m.Type == (int)FOLDER_TYPES.FT_INBOX);
                _outboxCount = _messageRepository.GetAll().Count(m => m.Type == (int)FOLDER_TYPES.FT_OUTBOX);
                _sentCount = _messageRepository.GetAll().Count(m => m.Type == (int)FOLDER_TYPES.FT_SENT);
                _deletedCount  = _messageRepository.GetAll().Count(m => m.Type == (int)FOLDER_TYPES.FT_DELETED);
                _draftsCount = _messageRepository.GetAll().Count(m => m.Type == (int)FOLDER_TYPES.FT_DRAFTS);
            }

            // Inbox unread
            _inboxUnreadCount = _messageRepository.GetAll().Count(m => m.IsUnread && m.Type == (int)FOLDER_TYPES.FT_INBOX);
        }

        /// <summary>
        /// Recounts one folder only; other folder types are ignored, and the inbox unread count is
        /// not refreshed here.
        /// </summary>
        private void UpdateFolderItemCount(FOLDER_TYPES folder)
        {
            switch (folder)
            {
                case FOLDER_TYPES.FT_INBOX:
                    _inboxTotalCount = _messageRepository.GetAll().Count(m => m.Type == (int)FOLDER_TYPES.FT_INBOX);
                    break;
                case FOLDER_TYPES.FT_OUTBOX:
                    _outboxCount = _messageRepository.GetAll().Count(m => m.Type == (int)FOLDER_TYPES.FT_OUTBOX);
                    break;
                case FOLDER_TYPES.FT_SENT:
                    _sentCount = _messageRepository.GetAll().Count(m => m.Type == (int)FOLDER_TYPES.FT_SENT);
                    break;
                case FOLDER_TYPES.FT_DELETED:
                    _deletedCount = _messageRepository.GetAll().Count(m => m.Type == (int)FOLDER_TYPES.FT_DELETED);
                    break;
                case FOLDER_TYPES.FT_DRAFTS:
                    _draftsCount = _messageRepository.GetAll().Count(m => m.Type == (int)FOLDER_TYPES.FT_DRAFTS); ;
                    break;
            }
        }

        /// <summary>
        /// Folder types without a count field are ignored.
        /// </summary>
        private void SetCount(FOLDER_TYPES ftFolder, int nCount)
        {
            switch (ftFolder)
            {
                case FOLDER_TYPES.FT_INBOX:
                    _inboxTotalCount = nCount;
                    break;
                case FOLDER_TYPES.FT_OUTBOX:
                    _outboxCount = nCount;
                    break;
                case FOLDER_TYPES.FT_SENT:
                    _sentCount = nCount;
                    break;
                case FOLDER_TYPES.FT_DELETED:
                    _deletedCount = nCount;
                    break;
                case FOLDER_TYPES.FT_DRAFTS:
                    _draftsCount = nCount;
                    break;
            }
        }

        #region Folder Purge

        public void PurgeFolder(FOLDER_TYPES folder)
        {
            // change cursor for duration of long winded operation

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            
            // create records in the Hidden mail folder to represent real mail in the specified folder
            // and purge all real emails from specified folder...

            // ensure that we are looking in the correct folder
            SelectFolder(folder);

            // Messages are first moved to the hidden folder one by one. The Delete call then
            // removes whatever still has this folder's Type, and only this folder's total is
            // recounted, so the unread count is left as it was.
            CreateHiddenEmailsForFolder(folder);

            _messageRepository.Delete(m => m.Type == (int)folder); // delete all messages from the specified folder

            UpdateFolderItemCount(folder);

            // The selection is cleared because the purged folder no longer holds the messages it
            // pointed to.
            _selectedMessageFolder = default(FOLDER_TYPES);
            _selectedMessageIndex = -1;

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        private void CreateHiddenEmailsForFolder(FOLDER_TYPES folder)
        {
            // The loop always takes message 0 and stops only when the folder's cached count
            // reaches 0. It therefore relies on the repository event handlers recounting the
            // folder as each message leaves it. Folders without a count field return -1, so the
            // loop does not run for them.
            while (GetNumberOfMessagesInFolder(folder) > 0)
            {
                SelectedMessage objMessage = GetMessage(folder, 0);

                PermanentlyDeleteMessage(objMessage);
            }
        }

        private int GetNumberOfMessagesInFolder(FOLDER_TYPES folder)
        {
            switch (folder)
            {
                case FOLDER_TYPES.FT_INBOX:
                    return _inboxTotalCount;
                case FOLDER_TYPES.FT_OUTBOX:
                    return _outboxCount;
                case FOLDER_TYPES.FT_SENT:
                    return _sentCount;
                case FOLDER_TYPES.FT_DELETED:
                    return _deletedCount;
                case FOLDER_TYPES.FT_DRAFTS:
                    return _draftsCount;
                default:
                    return -1;
            }
        }

        #endregion
    }
}
