/*
 * Keeps the application's message store in step with the device, using three SyncInfo flags:
 * deleted items, inbox and auto-delete. Every 10 seconds, if the device is idle, at most one
 * pending job is started, checked in the order deleted items, inbox, auto-delete. Each job sets
 * its flag to IsSynchronizing and asks the device to work. The device's GotDeviceMessages and
 * DeviceMessagesDeleted events later finish the jobs and set them to Synchronized. A device
 * reconnect marks all three for resync. The timer runs only while the application is Connected.
 */
namespace LanriNia.Communicator.GSM
{
	using System;
	using System.Collections.Generic;
	using LanriNia.Communicator.GSMContracts;
	using LanriNia.Communicator.GSMContracts.Utils;

	/// <summary>
	/// Summary description for SynchronizationManager.
	/// </summary>
	internal class SynchronizationManager : IDisposable
	{
		internal SynchronizationManager(GSMApplication context)
		{
			_context = context;
			_context.StateChange += new GSMApplicationStateChangeHandler(_context_StateChange);
			// If the application is not yet connected, nothing is subscribed here and
			// _context_StateChange does it later.
			if (_context.GSMApplicationState.GSMApplicationStateType == GSMApplicationStateType.Connected)
			{
				// Subscribes to the device and starts the 10 second timer at once when already
				// connected, since no Connected state change will arrive to do it.
				_context.GSMDevice.GotDeviceMessages += GSMDevice_GotDeviceMessages;
				_context.GSMDevice.DeviceMessagesDeleted += GSMDevice_DeviceMessagesDeleted;
				_context.GSMDevice.StateChange += GSMDevice_StateChange;
				_timerID = TimerFactory.Instance.MultiTimer.Register(_doSynchronization_OnTick, new TimeSpan(0, 0, 0, 0, 10000));
			}

		}

		~SynchronizationManager()
		{
			CleanUp();
		}

		/// <summary>
		/// Dispose suppresses the finalizer after calling this, so an object that is disposed does
		/// not run CleanUp again from the finalizer.
		/// </summary>
		void CleanUp()
		{
			TimerFactory.Instance.MultiTimer.Unregister(_timerID);
			_deletedMessagesSyncState = null;
			_inboxSyncState = null;
			_inboxAutoDelete = null;
			_context = null;
		}

		public void Dispose()
		{
			CleanUp();
			GC.SuppressFinalize(this);
		}

		

		/// <summary>
		/// A flag already IsSynchronizing is passed over, so the next pending job can start on a
		/// later tick. After a reconnect, deleted items go first, then the inbox, then auto-delete.
		/// </summary>
		void _doSynchronization_OnTick()
		{
			if (_context.GSMDevice.Idle)
			{
				if (_deletedMessagesSyncState.State == SyncState.ShouldResync)
				{
					DoSyncDeletedItems();
				}
				else if (_inboxSyncState.State == SyncState.ShouldResync)
				{
					DoSyncInbox();
				}
				else if (_inboxAutoDelete.State == SyncState.ShouldResync)
				{
					DoAutoDelete();
				}
				
			}
		}
		
		void _context_StateChange(GSMApplicationStateType newState)
		{
			try
			{
				if (newState == GSMApplicationStateType.Connected)
				{
					_context.GSMDevice.GotDeviceMessages += GSMDevice_GotDeviceMessages;
					_context.GSMDevice.DeviceMessagesDeleted += GSMDevice_DeviceMessagesDeleted;
					_context.GSMDevice.StateChange += GSMDevice_StateChange;
					
					// The old timer is removed before a new one is registered, so only one timer
					// ID is held.
					TimerFactory.Instance.MultiTimer.Unregister(_timerID);
					_timerID = TimerFactory.Instance.MultiTimer.Register(_doSynchronization_OnTick, new TimeSpan(0, 0, 0, 0, 10000));
				}
				else
				{
					TimerFactory.Instance.MultiTimer.Unregister(_timerID);
				}
			}
			catch (Exception ex)
			{
				LogFactory.RaiseLogEvent("SynchonizationManager.StateChange", "Exception", ex.Message, LogLevel.Error);
			}
		}

		/// <summary>
		/// Both lists are removed from the Deleted folder. Auto-delete also ends here, because it
		/// uses the same device delete call, so an auto-delete in progress is marked done.
		/// </summary>
		void GSMDevice_DeviceMessagesDeleted(int id, List<SMSMessagePart> deletedMessages, List<SMSMessagePart> alreadyDeletedMessages, int messagesOnDevice)
		{
			try
			{
				_deletedMessagesSyncState.SynchronizedToCount = messagesOnDevice;
				// Remove the messages from the MessageStore
				foreach (SMSMessagePart messagePart in deletedMessages)
				{
					_context.MessageStoreObject[FolderType.Deleted].Remove(messagePart);
				}
				foreach (SMSMessagePart messagePart in alreadyDeletedMessages)
				{
					_context.MessageStoreObject[FolderType.Deleted].Remove(messagePart);
				}
				if (_inboxAutoDelete.State == SyncState.IsSynchronizing)
				{
					_inboxAutoDelete.State = SyncState.Synchronized;
				}
				
				_deletedMessagesSyncState.State = SyncState.Synchronized;				
				_context.RaiseSynchronizedDeletedResult(id, deletedMessages.Count);
				LogFactory.RaiseLogEvent("SynchronizationManager", "DeviceMessagesDeleted", string.Format("{0} message parts left", messagesOnDevice), LogLevel.Minor);
			}
			catch (Exception ex)
			{
				LogFactory.RaiseLogEvent("SynchonizationManager.DeviceMessagesDeleted", "Exception", ex.Message, LogLevel.Error);
			}
		}

		/// <summary>
		/// The reported count is the growth of the inbox, so 10 parts before and 13 after report 3
		/// new parts.
		/// </summary>
		void GSMDevice_GotDeviceMessages(int id, List<SMSMessagePart> deviceMessages, int messagesOnDevice)
		{
			try
			{
				_inboxSyncState.SynchronizedToCount = messagesOnDevice;
				int oldCount = _context.MessageStoreObject[FolderType.Inbox].Count;
				_context.MessageStoreObject.AddFromDevice(deviceMessages.ToArray());			
				int newCount = _context.MessageStoreObject[FolderType.Inbox].Count;
				_inboxSyncState.State = SyncState.Synchronized;
				_context.RaiseSynchronizedResult(id, newCount - oldCount);
				LogFactory.RaiseLogEvent("SynchronizationManager", "GotDeviceMessages", string.Format("{0} new message parts", newCount - oldCount), LogLevel.Minor);
			}
			catch (Exception ex)
			{
				LogFactory.RaiseLogEvent("SynchonizationManager.GotDeviceMessages", "Exception", ex.Message, LogLevel.Error);
			}
		}

		void GSMDevice_StateChange(GSMDeviceStateType newState, DeviceConnectedTransition transition, bool idle, object details)
		{
			try
			{
				// Only a disconnected-to-connected transition marks the three jobs for resync, and
				// other device state changes are ignored.
				if (transition == DeviceConnectedTransition.DisconnectedToConnected)	
				{
					_deletedMessagesSyncState.State = SyncState.ShouldResync;
					_inboxSyncState.State = SyncState.ShouldResync;
					_inboxAutoDelete.State = SyncState.ShouldResync;
				}
			}
			catch (Exception ex)
			{
				LogFactory.RaiseLogEvent("SynchonizationManager.StateChange", "Exception", ex.Message, LogLevel.Error);
			}
		}

		public bool InboxSynchronized
		{
			get
			{
				return (_inboxSyncState.State == SyncState.Synchronized);
			}
		}

		public bool DeletedSynchronized
		{
			get
			{
				return (_deletedMessagesSyncState.State == SyncState.Synchronized);
			}
		}

		internal int InboxSynchronizedToCount
		{
			get
			{
				return _inboxSyncState.SynchronizedToCount;
			}
		}

		internal void ShouldResyncInbox()
		{
			// A resync request does not interrupt a sync that is already running.
			if(_inboxSyncState.State != SyncState.IsSynchronizing)
			{
				_inboxSyncState.State = SyncState.ShouldResync;
			}
		}

		internal void ShouldResyncDeleted()
		{
			if (_deletedMessagesSyncState.State != SyncState.IsSynchronizing)
			{
				_deletedMessagesSyncState.State = SyncState.ShouldResync;
			}
		}

		internal void ShouldAutoDelete()
		{
			// The deleted-items sync is also requested, and the tick starts it before the
			// auto-delete.
			ShouldResyncDeleted();
			if (_inboxAutoDelete.State != SyncState.IsSynchronizing)
			{
				_inboxAutoDelete.State = SyncState.ShouldResync;
			}
		}

		#region Private fields
		int _timerID = -1;
		SyncInfo _deletedMessagesSyncState = new SyncInfo();
		SyncInfo _inboxSyncState = new SyncInfo();
		SyncInfo _inboxAutoDelete = new SyncInfo();
        int _getDeviceMessagesOperation = -1;
        int _autoDeleteOperation = -1;
		GSMApplication _context;
		#endregion

		#region Public methods
		public void DoSyncInbox()
		{
			_inboxSyncState.State = SyncState.IsSynchronizing;
			// This does not wait: the inbox becomes Synchronized only when GotDeviceMessages
			// arrives.
			_getDeviceMessagesOperation = _context.GSMDevice.StartGetDeviceMessages();
		}

		/// <summary>
		/// Returns true when a device delete was requested, to be finished by
		/// DeviceMessagesDeleted. With nothing to delete, it reports 0 at once and returns false.
		/// </summary>
		public bool DoSyncDeletedItems()
		{
			_deletedMessagesSyncState.State =SyncState.IsSynchronizing;
			List<SMSMessagePart> deletedMessageParts = _context.MessageStoreObject[FolderType.Deleted].GetDeviceOriginatedMessageParts(_context.GSMDevice.DeviceInfo);
			if (deletedMessageParts.Count > 0)
			{
				LogFactory.RaiseLogEvent("SynchronizationManager", "DoSyncDeletedItems", string.Format("Synchronizing {0} deleted items", deletedMessageParts.Count), LogLevel.Minor);
				_context.GSMDevice.DeleteDeviceMessages(deletedMessageParts, -1);
				return true;
			}
			else
			{
				_context.RaiseSynchronizedDeletedResult(0, 0);				
				_deletedMessagesSyncState.State = SyncState.Synchronized;
				return false;
			}
		}

		/// <summary>
		/// With a capacity of 30, a threshold of 80% and a delete setting of 50%, maxMemUsage is 24
		/// and deleteTo is 15. A usage of 25 then deletes the inbox device parts with target 15.
		/// AutoDeleteAll uses 0 and the full capacity, so it deletes at any usage. Any other mode
		/// just marks the job done. The method always returns true.
		/// </summary>
		public bool DoAutoDelete()
		{
			if (_context.AutodeleteSettings.Mode == AutoDeleteMode.AutoDeleteOnTreshold || _context.AutodeleteSettings.Mode == AutoDeleteMode.AutoDeleteAll)
			{
				_inboxAutoDelete.State = SyncState.IsSynchronizing;
                int maxMemUsage = Int32.MaxValue;
                int deleteTo = 0;
                if (_context.AutodeleteSettings.Mode == AutoDeleteMode.AutoDeleteOnTreshold)
                {
                    maxMemUsage = (int)Math.Ceiling(_context.GSMDevice.MemoryCapacity * _context.AutodeleteSettings.TresholdPercentage / 100d);
                    deleteTo = (int)Math.Ceiling(_context.GSMDevice.MemoryCapacity * _context.AutodeleteSettings.DeletePercentage / 100d);
                }
                else if (_context.AutodeleteSettings.Mode == AutoDeleteMode.AutoDeleteAll)
                {
                    maxMemUsage = 0;
                    deleteTo = _context.GSMDevice.MemoryCapacity;
                }
                LogFactory.RaiseLogEvent("SynchronizationManager", "MemUsage: " + _context.GSMDevice.MemoryUsage + ", MemCap: " + _context.GSMDevice.MemoryCapacity, "", LogLevel.Minor);
                if (_context.GSMDevice.MemoryUsage >= maxMemUsage)
                {
                    List<SMSMessagePart> deletedMessageParts = ((MessageStore)_context.MessageStore)[FolderType.Inbox].GetDeviceOriginatedMessageParts();
                    LogFactory.RaiseLogEvent("SynchronizationManager", "DoSyncDeletedItems", string.Format("Autodeleting {0} deleted items", deletedMessageParts.Count), LogLevel.Minor);
                    _autoDeleteOperation = _context.GSMDevice.DeleteDeviceMessages(deletedMessageParts, deleteTo);
                }
                else
                {
                    _inboxAutoDelete.State = SyncState.Synchronized;
                }
			}
			else
			{
				_inboxAutoDelete.State = SyncState.Synchronized;
			}
			return true;
		}
		#endregion
	}

	/// <summary>
	/// Holds one job's state and its last device message count. It starts as ShouldResync with a
	/// count of 0, so the first tick after connecting starts every job.
	/// </summary>
	internal class SyncInfo
	{
		SyncState _syncState = SyncState.ShouldResync;
		int _synchronizedToCount = 0;

		internal SyncState State
		{
			get
			{
				return _syncState;
			}
			set
			{
				_syncState = value;
			}
		}

		internal int SynchronizedToCount
		{
			get
			{
				return _synchronizedToCount;
			}
			set
			{
				_synchronizedToCount = value;
			}
		}
	}
}
