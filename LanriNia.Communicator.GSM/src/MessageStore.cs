/*
 * Keeps SMS messages in seven fixed folders and moves them between folders as messages are
 * received, drafted, sent, deleted, restored or purged. Every folder's change event goes to one
 * shared handler, which saves that folder to disk when autosave is on and then passes the event to
 * subscribers of the store. Nothing is written until Save or Load has supplied a folder path.
 * Deleting works in two stages: a message first goes to Deleted, and deleting it from Deleted
 * moves it to DeletedCompletely, which is trimmed to 200 messages.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.GSMContracts;

namespace LanriNia.Communicator.GSM
{
	public class MessageStore : IMessageStore
	{
		private Folder _inbox;
		private Folder _outbox;
		private Folder _sent;
		private Folder _drafts;
		private Folder _deleted;
		private Folder _sync;
		private Folder _deletedCompletely;
		private bool _autosave;

        /// <summary>
        /// Empty until Save or Load sets it, and autosave does nothing while it is empty.
        /// </summary>
        private String _folderPath = "";

		#region IMessageStore Members

        public event FolderChangedHandler FolderChanged;
        public event EventHandler<MessageStoreEventArgs> MessageCompletelyDeleted = delegate { };

		public MessageStore(bool auotsave)
		{
			_inbox = new Folder(FolderType.Inbox);
			_outbox = new Folder(FolderType.Outbox);
			_sent = new Folder(FolderType.Sent);
			_drafts= new Folder(FolderType.Drafts);
			_deleted = new Folder(FolderType.Deleted);
			_sync = new Folder(FolderType.Sync);
			_deletedCompletely = new Folder(FolderType.DeletedCompletely);
			_inbox.FolderChanged += new FolderChangedHandler(_inbox_FolderChanged);
			_outbox.FolderChanged += new FolderChangedHandler(_inbox_FolderChanged);
			_sent.FolderChanged +=new FolderChangedHandler(_inbox_FolderChanged);
			_drafts.FolderChanged += new FolderChangedHandler(_inbox_FolderChanged);
			_deleted.FolderChanged += new FolderChangedHandler(_inbox_FolderChanged);
			_sync.FolderChanged += new FolderChangedHandler(_inbox_FolderChanged);
			_deletedCompletely.FolderChanged += new FolderChangedHandler(_inbox_FolderChanged);
			this._autosave = auotsave;
		}

		/// <summary>
		/// Handles change events from all seven folders, so the type argument decides which folder
		/// gets saved. Only the folder that changed is written. If that save throws, the exception
		/// is logged, and subscribers of FolderChanged get no event for that change.
		/// </summary>
		private void _inbox_FolderChanged(FolderType type)
		{
			try
			{
				if (_folderPath != "" && this._autosave)
				{
					this[type].Save(_folderPath);
				}
				if (this.FolderChanged != null)
				{
					this.FolderChanged(type);
				}
			}
			catch (Exception ex)
			{
                LogFactory.RaiseLogEvent("GenericGSMDevice.FolderChanged", "Exception for type :" + type.ToString(), ex.Message, LogLevel.Error);
			}
		}

		public void Save(string folderPath)
		{
			_folderPath = folderPath;
			// Each folder is saved on its own: a folder that cannot be written is logged, as a
			// failed autosave is, and does not keep the folders after it from being saved.
			foreach (Folder folder in new Folder[] { _inbox, _outbox, _sent, _drafts, _deleted, _sync, _deletedCompletely })
			{
				try
				{
					folder.Save(folderPath);
				}
				catch (Exception ex)
				{
					LogFactory.RaiseLogEvent("MessageStore.Save", "Exception for type :" + folder.Type.ToString(), ex.Message, LogLevel.Error);
				}
			}
		}

		public void Load(string folderPath)
		{
			try
			{
				_inbox = _inbox.Load(folderPath);
				_outbox = _outbox.Load(folderPath);
				_sent = _sent.Load(folderPath);
				_drafts = _drafts.Load(folderPath);
				_deleted = _deleted.Load(folderPath);
				_sync = _sync.Load(folderPath);
				_deletedCompletely = _deletedCompletely.Load(folderPath);

				_inbox.FolderChanged += new FolderChangedHandler(_inbox_FolderChanged);
				_outbox.FolderChanged += new FolderChangedHandler(_inbox_FolderChanged);
				_sent.FolderChanged += new FolderChangedHandler(_inbox_FolderChanged);
				_drafts.FolderChanged += new FolderChangedHandler(_inbox_FolderChanged);
				_deleted.FolderChanged += new FolderChangedHandler(_inbox_FolderChanged);
				_sync.FolderChanged += new FolderChangedHandler(_inbox_FolderChanged);
				_deletedCompletely.FolderChanged += new FolderChangedHandler(_inbox_FolderChanged);
				// Set only now: each Folder.Load raises FolderChanged on the old, still current
				// folder, and autosave must not write that over the file just read.
				_folderPath = folderPath;
			}catch{}
		}
        
		/// <summary>
		/// Returns null for a FolderType with no case here, so callers that index straight into the
		/// result will throw NullReferenceException.
		/// </summary>
		public Folder this[FolderType folderType]
		{
			get
			{
				switch (folderType)
				{
					case FolderType.Inbox:
						return _inbox;
					case FolderType.Outbox:
						return _outbox;
					case FolderType.Sent:
						return _sent;
					case FolderType.Drafts:
						return _drafts;
					case FolderType.Deleted:
						return _deleted;
					case FolderType.Sync:
						return _sync;
					case FolderType.DeletedCompletely:
						return _deletedCompletely;
					default:
						return null;
				}
			}
		}

		/// <summary>
		/// Removes from the highest index down to index 200, so no item shifts before it is
		/// removed. For example, 203 messages lose indexes 202, 201 and 200, which leaves 200.
		/// </summary>
		private void UpdateCompletelyDeletedMessagesCount()
		{
			for (int i = this._deletedCompletely.Count - 1; i >= 200; i--)
			{
				this._deletedCompletely.RemoveAt(i);
			}
		}

		/// <summary>
		/// A device message is skipped if Inbox, Deleted or Sync already contains it, so messages
		/// the user has deleted or cleared are not added again.
		/// </summary>
		public void AddFromDevice(params SMSMessagePart[] deviceMessages)
		{
			foreach (SMSMessagePart tempDeviceMessage in deviceMessages)
			{
				if (!this._inbox.Contains(tempDeviceMessage) && !this._deleted.Contains(tempDeviceMessage) && !this._sync.Contains(tempDeviceMessage))
				{
					this._inbox.Add(tempDeviceMessage);
				}
			}
		}
		/// <summary>
		/// The message's source folder is stored in OriginFolder so RestoreMessageFromDeleted can
		/// return it there. The second branch, for a message that is already in Deleted, is the
		/// permanent stage.
		/// </summary>
		public void Delete(int index, FolderType folder)
		{
			IRestorableSMSMessage folderMessage = (IRestorableSMSMessage)this[folder][index];
			this[folder].Remove(folderMessage);
			folderMessage.OriginFolder = folder;
			if (folder != FolderType.Deleted)
			{

				this[FolderType.Deleted].Add(folderMessage);
				if (folderMessage is DeviceOriginatedSMSMessage)
				{
					// Only device-originated messages get a clone in Sync. The original object
					// stays in Deleted.
					DeviceOriginatedSMSMessage cloneMessage = ((DeviceOriginatedSMSMessage)folderMessage).Clone();
					this[FolderType.Sync].Add(cloneMessage);
				}
			}
			else
			{
				this[FolderType.DeletedCompletely].Add(folderMessage);
                this.UpdateCompletelyDeletedMessagesCount();
			}
		}

		/// <summary>
		/// The message ID decides whether this replaces an existing draft or adds a new one. The
		/// timestamp is updated in both cases.
		/// </summary>
		public void SaveNewMessage(ISMSMessage message)
		{
			int draftsIndex = this[FolderType.Drafts].GetIndex(message.ID);
			message.TimeStamp = DateTime.Now;
			if (draftsIndex >= 0)
			{
				this._drafts.Replace(draftsIndex,message);
			}
			else
			{
				this._drafts.Add(message);
			}
		}
		
		/// <summary>
		/// The message must have come from Delete, which set OriginFolder, because the cast to
		/// IRestorableSMSMessage is done without a check.
		/// </summary>
		public void RestoreMessageFromDeleted(int index)
		{
			IRestorableSMSMessage  message = (IRestorableSMSMessage)this._deleted[index];
			FolderType originFolder = message.OriginFolder;
			this[originFolder].Add(message);
			this._deleted.Remove(message);
		}

		/// <summary>
		/// Every message in Deleted is added to Sync before Deleted is emptied. DeletedCompletely
		/// is not touched.
		/// </summary>
		public void ClearDeletedItems()
		{
			foreach (ISMSMessage tempMessage in this._deleted)
			{
				this._sync.Add(tempMessage);
			}
			this._deleted.Clear();
		}
		
		/// <summary>
		/// Passing draftsId as the new message's ID lets the other overload find the draft with
		/// that ID and remove it.
		/// </summary>
		public void MoveNewMessageToOutbox(string bodyText, string receiverAddresses, string draftsId)
		{
			UserOriginatedSMSMessage message = UserOriginatedSMSMessage.NewUserOriginatedSMSMessage();
			message.Text = bodyText;
			message.PhoneNumber = receiverAddresses;
			message.ID = draftsId;
			this.MoveNewMessageToOutbox(message);
		}

		/// <summary>
		/// The message is added to Outbox before its draft is removed. If no draft has the ID, only
		/// the Outbox add happens.
		/// </summary>
		public void MoveNewMessageToOutbox(ISMSMessage message)
		{
			message.TimeStamp = DateTime.Now;
			this[FolderType.Outbox].Add(message);
			int draftMessageIndex = this[FolderType.Drafts].GetIndex(message.ID);
			if (draftMessageIndex >= 0)
			{
				this[FolderType.Drafts].RemoveAt(draftMessageIndex);
			}
		}

		public int Count(FolderType folderType)
		{
			return this[folderType].Count;
		}

		/// <summary>
		/// Counts Inbox messages whose IsRead is false. An empty Inbox returns 0.
		/// </summary>
		public int InboxUnreadCount()
		{
			int c= 0;
			Folder inbox = this[FolderType.Inbox];
			foreach (ISMSMessage smsMessage in inbox)
			{

				if (!smsMessage.IsRead)
				{
					c ++;
				}
			}
			return c;
		}

		public ISMSMessage GetMessageInFolderByIndex(FolderType folder, int index)
		{
			return this[folder][index];
		}
		
		public void AddMessageToFolder(FolderType folder, string text, string phoneNumber)
		{
			UserOriginatedSMSMessage message = UserOriginatedSMSMessage.NewUserOriginatedSMSMessage();
			message.Text = text;
			message.TimeStamp = DateTime.Now;
			message.PhoneNumber = phoneNumber;
			// The message goes to the requested folder.
			this[folder].Add(message);
		}
		/// <summary>
		/// Searches Inbox, Deleted, Sync and DeletedCompletely in that order and updates the
		/// message in the first folder that contains it. If none contains it, the message is added
		/// to Inbox. Unlike AddFromDevice, this method also checks DeletedCompletely.
		/// </summary>
		public void AddMessage(ISMSMessage message)
		{
			if (this._inbox.Contains(message))
			{
				this._inbox.UpdateMessage(message);
				return;
			}
			if (this._deleted.Contains(message))
			{
				this._deleted.UpdateMessage(message);
				return;
			}
			if (this._sync.Contains(message))
			{
				this._sync.UpdateMessage(message);
				return;
			}
			if (this._deletedCompletely.Contains(message))
			{
				this._deletedCompletely.UpdateMessage(message);
				return;
			}
			this._inbox.Add(message);
			return;
		}

		public List<ISMSMessage> GetMessages(FolderType folderType)
		{
			return this[folderType].GetAllMessages();
		}

		/// <summary>
		/// The message is removed from Outbox, then added to Sent.
		/// </summary>
		public void MoveFromOutboxToSent(ISMSMessage message)
		{
			this._outbox.Remove(message);
			this._sent.Add(message);
		}

		/// <summary>
		/// Adds the message to Inbox without the duplicate check the params overload does, so
		/// repeated calls with the same messageId add the message more than once.
		/// </summary>
		public void AddFromDevice(string messageId, string text, string phoneNumber, DateTime timestamp)
		{
			UserOriginatedSMSMessage message = UserOriginatedSMSMessage.NewUserOriginatedSMSMessage();
			message.ID = messageId;
			message.Text = text;
			message.PhoneNumber = phoneNumber;
			message.TimeStamp = timestamp;
			this[FolderType.Inbox].Add(message);
		}
		#endregion
	}
}
