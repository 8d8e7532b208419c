/*
 * Application state used while a GSM device is in use. It forwards the device's events to the
 * GSMApplication context and catches and logs any exception, so none propagates back to the
 * device. It moves outbox messages to Sent as send results arrive, and while the device is busy it
 * defers sending by polling a timer until the device is idle. Call, dial and connect requests go
 * straight to the device, and Deactivate tears the device down and switches the context to the
 * configure state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanriNia.Communicator.GSM.Terminal;
using LanriNia.Communicator.GSMContracts;
using LanriNia.Communicator.GSMContracts.Utils;

namespace LanriNia.Communicator.GSM
{
	class ApplicationActiveState
		: GSMApplicationState
	{
		IGSMDevice _gsmDevice;

		/// <summary>
		/// Takes over the given device and subscribes to its events; this state disposes the device
		/// in Deactivate, Dispose or the finalizer.
		/// </summary>
		internal ApplicationActiveState(GSMApplication context, IGSMDevice activeDevice) : base(context) 
		{
			this._gsmDevice = activeDevice;

			_gsmDevice.SMSMessagePartRecieved += this._gsmDevice_SMSMessagePartRecieved;
			_gsmDevice.MessagesSendt += this._gsmDevice_MessagesSendt;
			_gsmDevice.StateChange += this._gsmDevice_StateChange;
			_gsmDevice.SignalQualityChanged += this._gsmDevice_SignalQualityChanged;
			_gsmDevice.UserNotification += this._gsmDevice_UserNotifictaion;
			_gsmDevice.DialerInfoChanged += this._gsmDevice_DialerInfoChanged;
		}

		/// <summary>
		/// Creates a GenericGSMDevice. Only this constructor attaches the timer's tick handler;
		/// field initializers have already created the timer by this point.
		/// </summary>
		internal ApplicationActiveState(GSMApplication context)
			: this(context, new GSM.GSMDevice.GenericGSMDevice())
		{
			_waitingToSendMessagesTimer.OnTick += new OnTickHandler(_waitingToSendMessagesTimer_OnTick);
		}

		/// <summary>
		/// Maps the reference ID returned by each Send call to the messages sent with it, until the
		/// matching MessagesSendt result removes the entry.
		/// </summary>
		Dictionary<int, SendtSMSMessages> _sendtSMSMessages = new Dictionary<int, SendtSMSMessages>();
		private GenericTimer _waitingToSendMessagesTimer = new FormsBasedTimer(1000);

		void _gsmDevice_DialerInfoChanged(DialerInfo info)
		{
			try
			{
				Context.RaiseDialerInfoChanged(info);
			}
			catch (Exception ex)
			{
				LogLevel level = LogLevel.Error;
				LogFactory.RaiseLogEvent(
					"ApplicationActiveState.DialerInfoChanged",
					"Exception",
					ex.Message,
					level);
			}
		}

		~ApplicationActiveState()
		{
			CleanUp();
		}

		/// <summary>
		/// Null checks make repeated calls harmless, so calling it from Dispose, from the finalizer
		/// or after Deactivate releases each item only once.
		/// </summary>
		private void CleanUp()
		{
			if (_gsmDevice != null)
			{
				this._gsmDevice.Dispose();
				this._gsmDevice = null;
			}

			if (_sendtSMSMessages != null)
			{
				_sendtSMSMessages.Clear();
				_sendtSMSMessages = null;
			}

			if (_waitingToSendMessagesTimer != null)
			{
				_waitingToSendMessagesTimer.Enabled = false;
				_waitingToSendMessagesTimer = null;
			}
		}

		public override void Dispose()
		{
			CleanUp();
			GC.SuppressFinalize(this);
		}

		void _gsmDevice_UserNotifictaion(string message, string details)
		{
			try
			{
				Context.RaiseUserNotification(message, details);
			}
			catch (Exception ex)
			{
				LogLevel level = LogLevel.Error;
				LogFactory.RaiseLogEvent(
					"ApplicationActiveState.UserNotification",
					"Exception",
					ex.Message,
					level);
			}
		}

		void _gsmDevice_SignalQualityChanged(ISignalQuality signalQuality)
		{
			try
			{
				Context.RaiseSignalQualityChangedEvent(signalQuality);
			}
			catch (Exception ex)
			{
				LogLevel level = LogLevel.Error;
				LogFactory.RaiseLogEvent(
					"ApplicationActiveState.SignalQualityChanged",
					"Exception",
					ex.Message,
					level);
			}
		}

		void _gsmDevice_StateChange(GSMDeviceStateType newState, DeviceConnectedTransition transition, bool idle, object details)
		{
			try
			{
				Context.RaiseDeviceStateChangedEvent(newState, transition, idle, details);
			}
			catch (Exception ex)
			{
				LogLevel level = LogLevel.Error;
				LogFactory.RaiseLogEvent(
					"ApplicationActiveState.StateChange",
					"Exception",
					ex.Message,
					level);
			}
		}

		/// <summary>
		/// The timer is disabled before SendOutbox, which enables it again if the device has become
		/// busy in between; while the device is busy, each tick does nothing.
		/// </summary>
		void _waitingToSendMessagesTimer_OnTick()
		{
			try
			{
				if (_gsmDevice.Idle)
				{
					_waitingToSendMessagesTimer.Enabled = false;
					SendOutbox();
				}
			}
			catch (Exception ex)
			{
				LogLevel level = LogLevel.Error;
				LogFactory.RaiseLogEvent(
					"ApplicationActiveState.SendMessagesTimer",
					"Exception",
					ex.Message,
					level);
			}
		}

		void _gsmDevice_SMSMessagePartRecieved(SMSMessagePart messagePart)
		{
			try
			{
				// If the part is already in the inbox, a resync is requested, but the part is
				// still added below.
				if (Context.MessageStoreObject[FolderType.Inbox].Contains(messagePart))
				{
					Context.SynchronizationManager.ShouldResyncInbox();
				}

				Context.MessageStoreObject.AddFromDevice(messagePart);
				var message = Context.MessageStoreObject[FolderType.Inbox].GetWholeMessageOfMessagePart(messagePart);
				// The new-message event and the auto-delete request happen only once the whole
				// message reports Complete.
				if (message.Complete)
				{
					Context.RaiseNewMessageArrivedEvent(message);
					Context.SynchronizationManager.ShouldAutoDelete();
				}
			}
			catch (Exception ex)
			{
				LogLevel level = LogLevel.Error;
				LogFactory.RaiseLogEvent(
					"ApplicationActiveState.SMSPartReceived",
					"Exception",
					ex.Message,
					level);
			}
		}

		/// <summary>
		/// An unknown id throws on lookup and is only logged. Flags beyond the message count are
		/// ignored. For example, three messages with flags true, false, true move the first and
		/// third from Outbox to Sent and leave the second in Outbox, and the result event receives
		/// all messages and flags.
		/// </summary>
		void _gsmDevice_MessagesSendt(int id, params bool[] success)
		{
			try
			{
				SendtSMSMessages sentMessages = _sendtSMSMessages[id];
				_sendtSMSMessages.Remove(id);
				for (int i = 0; i < success.Length; i++)
				{
					if (i >= sentMessages.Messages.Length) break;
					if (success[i])
					{
						Context.MessageStoreObject[FolderType.Outbox].Remove(sentMessages.Messages[i]);
						Context.MessageStoreObject[FolderType.Sent].Add(sentMessages.Messages[i]);
					}
				}

				Context.RaiseSendOutboxResult(sentMessages.Messages, success);
			}
			catch (Exception ex)
			{
				LogLevel level = LogLevel.Error;
				LogFactory.RaiseLogEvent(
					"ApplicationActiveState.MessagesSendt",
					"Exception",
					ex.Message,
					level);
			}
		}



		internal override DialerInfo DialerInfo
		{
			get
			{
				return _gsmDevice.DialerInfo;
			}
		}

		public override IGSMDevice GSMDevice
		{
			get { return _gsmDevice; }
		}

		internal override GSMApplicationStateType GSMApplicationStateType
		{
			get { return GSMApplicationStateType.Active; }
		}

		internal override void AnswerCall()
		{
			this._gsmDevice.Answer();
		}

		internal override void Dial(string phoneNumber)
		{
			this._gsmDevice.Dial(phoneNumber);
		}

		internal override void HangUp()
		{
			this._gsmDevice.Hangup();
		}

		/// <summary>
		/// The timer is disabled before the device is disposed, so later ticks do not touch the
		/// device; the context then replaces this state.
		/// </summary>
		public override void Deactivate()
		{
			_waitingToSendMessagesTimer.Enabled = false;
			_gsmDevice.Disconnect();
			_gsmDevice.Dispose();
			_gsmDevice = null;

			Context.GSMApplicationState = new ApplicationConfigureState(Context);
		}

		public override void Activate()
		{
		}

		/// <summary>
		/// Collects device-originated parts from the Sync and Deleted folders and hands them to the
		/// device for deletion in one call.
		/// </summary>
		public override void SynchronizeDeletedItems()
		{
			List<SMSMessagePart> parts = Context.MessageStoreObject[FolderType.Sync].GetDeviceOriginatedMessageParts();
			var deletedParts = Context.MessageStoreObject[FolderType.Deleted].GetDeviceOriginatedMessageParts();
			parts.AddRange(deletedParts);

			_gsmDevice.DeleteDeviceMessages(parts, -1);
		}

		/// <summary>
		/// Dialing use is set before connecting, so the connection starts with that setting.
		/// </summary>
		public override void Connect(int portNumber, bool enableTelephony)
		{
			_gsmDevice.UseDialing = enableTelephony;
			_gsmDevice.Connect(portNumber);
		}

		/// <summary>
		/// When the device is busy, the timer retries from its tick handler. Otherwise the current
		/// outbox is sent and stored under the returned reference ID, and a repeated ID makes
		/// Dictionary.Add throw.
		/// </summary>
		internal override void SendOutbox()
		{
			if (!_gsmDevice.Idle)
			{
				this._waitingToSendMessagesTimer.Enabled = true;
				return;
			}

			this._waitingToSendMessagesTimer.Enabled = false;
			UserOriginatedSMSMessage[] messages = Context.MessageStoreObject[FolderType.Outbox].GetUserOriginatedMessages();
			int sentMessagesReferenceID = _gsmDevice.Send(messages);
			_sendtSMSMessages.Add(sentMessagesReferenceID, new SendtSMSMessages(sentMessagesReferenceID, messages));
		}

		internal override void CallEnabledSettingChanged(bool callEnabled)
		{
			this._gsmDevice.UseDialing = callEnabled;
		}
	}
}
