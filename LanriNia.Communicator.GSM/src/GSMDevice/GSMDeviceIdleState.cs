/*
 * Services a connected, idle GSM device from one repeating multi-timer callback. Each tick first
 * drains queued AT events; otherwise it requests signal quality every 60 seconds and checks that
 * the modem is alive after 30 seconds. Drained events either move the device into the
 * incoming-call state or raise signal-quality and SMS-received events. Requests to read, delete or
 * send messages, or to dial, must pass a liveness check before the context switches to the
 * matching working state. Cleanup sets _disposed, which stops the drain from re-arming the timer
 * once the state is discarded.
 */
using System;
using LanriNia.Communicator.GSM.ATLib;
using System.Collections.Generic;
using LanriNia.Communicator.GSMContracts;
using LanriNia.Communicator.GSMContracts.Utils;
using System.Diagnostics;

namespace LanriNia.Communicator.GSM.GSMDevice
{
	internal class GSMDeviceIdleState : GSMDeviceState
	{
		#region Constants
		private const int FirstDequeInterval = 1;
		private const int LaterDequeInterval = 5000;
		#endregion //Constants
		private bool _disposed = false;
		private int _timerID =-1;
		/// <summary>
		/// Counts consecutive exceptions thrown by the liveness check. Any check that ends without
		/// a double timeout resets it to zero.
		/// </summary>
		private int _lifeSignCheckExceptionsInRow;

		#region Constructor/Destructor
		internal GSMDeviceIdleState(IGSMDeviceContext context)
			:base(context)
		{
			// Entering idle clears any call direction and phone number left by a previous call
			// state. The first tick is scheduled 1 ms later.
			Context.DialerInfo.SetDirection(DialDirection.NoActiveCall);
			Context.DialerInfo.SetPhoneNumber(string.Empty);
			_timerID =TimerFactory.Instance.MultiTimer.Register(new OnTickHandler(_timer_OnTick), TimeSpan.FromMilliseconds(1));
		}

		~GSMDeviceIdleState()
		{
			this.Cleanup();
		}

		protected override void Cleanup()
		{
			TimerFactory.Instance.MultiTimer.Unregister(_timerID);
			_disposed = true;
		}
		#endregion //Constructor/Destructor

		#region	Managed Timer

		private void _timer_OnTick()
		{
			LogFactory.RaiseLogEvent("GSMDeviceIdleState", "OnTick", "", LogLevel.Minor);

			try
			{
				int count = Context.ATEventQueue.Count;
				// Each tick does one job, in priority order: queued events first, then a due
				// signal-quality request, then a due liveness check.
				if (count > 0)
					DoDeque();
				else if (this._lastSignalQualityRequest.Add(GSMDeviceIdleState.SignalQualityRequestInterval) <= DateTime.Now)
					DoRequestSignalQuaility();
				else if (this._lastVerifyConnectionCheck.Add(GSMDeviceIdleState.VerifyConnectionInterval) <= DateTime.Now)
				{
					// This branch does not re-register the timer; the registered entry keeps ticking
					// at its current interval.
					DoCheckLifeSign();
				}
				else
				{
					_timerID =TimerFactory.Instance.MultiTimer.Register(new OnTickHandler(_timer_OnTick), TimeSpan.FromMilliseconds(5000));
				}
			}
			catch(Exception ex)
			{
				LogFactory.RaiseLogEvent("GSMDeviceIdleState.OnTick", "Exception", ex.Message, LogLevel.Error);
			}
		}


		#endregion

		/// <summary>
		/// _lastSignalQualityRequest starts at MinValue, so the first tick with an empty queue asks
		/// for signal quality at once. _lastVerifyConnectionCheck starts at construction time, so
		/// the first liveness check waits 30 seconds.
		/// </summary>
		private static TimeSpan SignalQualityRequestInterval = TimeSpan.FromSeconds(60);
		private static readonly TimeSpan VerifyConnectionInterval = TimeSpan.FromSeconds(30);
		private DateTime _lastSignalQualityRequest = DateTime.MinValue;
		private DateTime _lastVerifyConnectionCheck = DateTime.Now;

		private bool DoCheckLifeSign()
		{
			try
			{
				LogFactory.RaiseLogEvent("GSMDeviceIdleState", "DoCheckLifeSign", "", LogLevel.Minor);
				ATOKCommand checkLifeSignCommand = new ATOKCommand();
				ATOKCommand.Output result = checkLifeSignCommand.Execute(Context.Terminal);
				// A timeout gets one retry after stale input is cleared. Two timeouts in a row
				// reconnect and switch to the communication-establishing state, whose constructor
				// starts probing at once because it is passed true.
				if (result.Result == ATCommandOutputResult.TerminalTimeOut)
				{
					Context.Terminal.ClearInput();
					result = checkLifeSignCommand.Execute(Context.Terminal);
					if (result.Result == ATCommandOutputResult.TerminalTimeOut)
					{
						Context.ReConnect();
						Context.ChangeGSMDeviceState(this, new GSMDeviceCommunicationNotEstablishedState(Context, true));
						return false;
					}
				}
				// Any result other than a timeout, OK or not, counts as alive.
				_lifeSignCheckExceptionsInRow = 0;
				return true;
			}
			catch (System.Exception)
			{
				this._lifeSignCheckExceptionsInRow++;
				// The third exception in a row (count 3 > 2) triggers the same reconnect; one or
				// two exceptions only report failure.
				if (this._lifeSignCheckExceptionsInRow > 2)
				{
					Context.ReConnect();
					Context.ChangeGSMDeviceState(this, new GSMDeviceCommunicationNotEstablishedState(Context, true));
				}
				return false;
			}
		}

		private void DoRequestSignalQuaility()
		{
			try
			{
				// The timestamp is taken before sending, so a failed or throwing request still
				// waits the full 60 seconds before the next try.
				_lastSignalQualityRequest = DateTime.Now;
				LogFactory.RaiseLogEvent("GSMDeviceIdleState", "DoRequestSignalQuality", "", LogLevel.Minor);
				GetSignalQualityCommand signalQualityCommand = new GetSignalQualityCommand();
				// Only the asynchronous send happens here. DoDeque raises signal quality later
				// from SignalQualityEvent entries it finds in the queue.
				signalQualityCommand.ExecuteAsynchroneus(Context.Terminal);
			}
			catch
			{
			}
		}

		#region Properties
		internal override GSMDeviceStateType StateType
		{
			get { return GSMDeviceStateType.Idle; }
		}

		internal override bool Connected
		{
			get { return true; }
		}

		internal override bool Idle
		{
			get { return true; }
		}

		#endregion //Properties

		#region Public Methods
		/// <summary>
		/// Each operation below is dropped without notice when the liveness check fails. The device
		/// then stays in this state or in the reconnect state the check chose.
		/// </summary>
		internal override void StartGetDeviceMessages(int id)
		{
			if (!DoCheckLifeSign())
			{
				return;
			}
			Context.ChangeGSMDeviceState(this, new GSMDeviceGettingDeviceMessagesState(Context, id));
		}

		internal override void DeleteDeviceMessages(int id, ICollection<SMSMessagePart> messageParts, int countOfOldest)
		{
			if (!DoCheckLifeSign())
			{
				return;
			}
			Context.ChangeGSMDeviceState(this, new GSMDeviceDeletingDeviceMessagesState(Context, id, messageParts, countOfOldest));
		}

		internal override void Send(int id, params UserOriginatedSMSMessage[] messages)
		{
			if (!DoCheckLifeSign())
			{
				return;
			}
			Context.ChangeGSMDeviceState(this, new GSMDeviceSendingMessagesState(Context, id, messages));
		}

		internal override void Dial(string phoneNumber)
		{
			if (!DoCheckLifeSign())
			{
				return;
			}
			Context.ChangeGSMDeviceState(this, new GSMDeviceOutgoingCallState2(Context, phoneNumber));
		}

		#endregion //Public Methods
		#region Private Methods
		internal void DoDeque()
		{
			try
			{
				LogFactory.RaiseLogEvent("GSMDeviceIdleState", "DoDeque", Context.ATEventQueue.ToString(), LogLevel.Minor);
				// Events are peeked, and popped only after they are handled. A ring is left in the
				// queue for the incoming-call state. A caller-ID event sets the number, is popped
				// and is then treated as a ring.
				while (Context.ATEventQueue.Count > 0)
				{
					ParsedATEvent evnt = Context.ATEventQueue.Peek();
					if (evnt is CallingLineIdentificationEvent.Parsed)
					{
						HandleCallingLineIdentifictaion((CallingLineIdentificationEvent.Parsed)evnt);
						Context.ATEventQueue.Pop();
						HandleRingEvent();
						return;
					}
					else if(evnt is RingEvent.Parsed)
					{
						HandleRingEvent();
						return;
					}
					else if (evnt is CRingEvent.Parsed)
					{
						CRingType ringType = ((CRingEvent.Parsed)evnt).RingType;
						if (ringType == CRingType.VOICE)
						{
							HandleRingEvent();
							return;
						}
						// A non-voice ring is hung up and then popped like any other event.
						Hangup();
					}
					// SMS-stored and signal-quality events are handled and popped. Any other event
					// type is popped without action.
					if (evnt is SMSDeliverStoredIntoMEOrTA.Parsed)
					{
						HandleQueuedIncommingMessageEvent((SMSDeliverStoredIntoMEOrTA.Parsed)evnt);
					}

					if (evnt is SignalQualityEvent.Parsed)
					{
						HandleSignalQualityEvent((SignalQualityEvent.Parsed)evnt);
					}

					Context.ATEventQueue.Pop();
				}
			}
			catch (NullReferenceException)
			{
				// A null reference with no context left means the state has been detached, so it
				// disposes itself.
				if (this.Context == null)
				{
					Dispose();
				}
			}
			finally
			{
				// However the drain ends, the tick is re-armed for 5 seconds unless Cleanup has
				// marked this state disposed.
				if (!_disposed)
				{
					_timerID =TimerFactory.Instance.MultiTimer.Register(new OnTickHandler(_timer_OnTick), TimeSpan.FromMilliseconds(5000));
				}
			}
		}

		private void HandleCallingLineIdentifictaion(CallingLineIdentificationEvent.Parsed parsedEvent)
		{
			Context.DialerInfo.SetPhoneNumber(parsedEvent.Number);
		}

		private void HandleRingEvent()
		{
			Context.ChangeGSMDeviceState(this, new GSMDeviceIncommingCallState(Context));
		}

		private void HandleSignalQualityEvent(SignalQualityEvent.Parsed parsedEvent)
		{
			Context.RaiseSignalQualityEvent(parsedEvent.SignalQuality);
		}

		private void HandleQueuedIncommingMessageEvent(SMSDeliverStoredIntoMEOrTA.Parsed smsDeliverEvent)
		{
			// The memory list is refreshed and the event raised only when the part was read; a
			// failed read sends no notification.
			SMSMessagePart messagePart = this.ReadMessagePart(smsDeliverEvent.Memory, smsDeliverEvent.Index);
			if (messagePart != null)
			{
				this.Context.GSMDeviceMemories.UpdateCurrentMemories(this.Context.Terminal);
				this.Context.RaiseSMSMessagePartReceivedEvent(messagePart);
			}
		}
		#endregion //Private Methods


		internal override void ATEventEnqued()
		{
			//Do nothing
		}

		private SMSMessagePart ReadMessagePart(string memory, int location)
		{
			SMSMessagePart result = null;
			// Memory 1 is switched to the memory named by the event only when it differs, before
			// the message at that index is read.
			if (this.Context.GSMDeviceMemories.CurrentMemory1.Memory != memory)
			{
				this.Context.GSMDeviceMemories.SetAndUpdateMemory1(this.Context.Terminal, memory);
			}
			ReadMessageCommand readMessageCommnad = new ReadMessageCommand(location);
			ATCommand<ReadMessageResponse>.Output output = readMessageCommnad.Execute(this.Context.Terminal);
			if (output.Result == ATCommandOutputResult.OK)
			{
				// The part is tagged with its memory, its index and the device serial number as
				// device ID. When the read is not OK, null is returned.
				result = output.Response.MessagePart;
				result.Memory = memory;
				result.MemoryIndex = location;
				result.DeviceID = this.Context.GSMDeviceInfo.SerialNumber;
			}
			return result;
		}

		#region ToString
		public override string ToString()
		{
			return "Idle";
		}
		#endregion //To String
	}
}
