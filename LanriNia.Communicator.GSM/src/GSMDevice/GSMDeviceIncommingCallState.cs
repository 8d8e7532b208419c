/*
 * Follows a ringing inbound call on a timer that first fires after 500 ms. A tick drains
 * high-priority AT events when any are queued, and every 1.5 seconds it polls phone activity
 * status to learn whether the call was picked up or has ended. Caller ID updates the dialer info,
 * and no-carrier or a non-voice ring ends the call. Answer, Hangup and Disconnect send commands to
 * the modem directly. Both exits clear ring events from the queue before handing the context to
 * the idle or call-in-progress state.
 */
using System;
using LanriNia.Communicator.GSM.ATLib;
using LanriNia.Communicator.GSMContracts;
using LanriNia.Communicator.GSMContracts.Utils;

namespace LanriNia.Communicator.GSM.GSMDevice
{
	internal class GSMDeviceIncommingCallState : GSMDeviceState
	{
		private DateTime _lastPhoneActivityStatusRequest = DateTime.MinValue;
		private readonly TimeSpan PhoneStatusRequestInterval = TimeSpan.FromSeconds(1.5);
		private readonly TimeSpan PrimaryInterval = TimeSpan.FromMilliseconds(500);
		private readonly TimeSpan LaterInterval = TimeSpan.FromMilliseconds(900);

		#region Constructor/Destructor/Init/Cleanup
		internal GSMDeviceIncommingCallState(IGSMDeviceContext context)
			:base(context)
		{
			// Entering the state marks the call as inbound and initializing and starts the ring
			// clock at construction time.
			_lastRingEvent = DateTime.Now;
			Context.DialerInfo.SetState(DialState.Initializing);
			Context.DialerInfo.SetDirection(DialDirection.InBound);
			this._timerID = TimerFactory.Instance.MultiTimer.Register(new OnTickHandler(this._timer_OnTick), this.PrimaryInterval);
		}

		~GSMDeviceIncommingCallState()
		{
			this.Cleanup();
		}

		protected override void Cleanup()
		{
			TimerFactory.Instance.MultiTimer.Unregister(this._timerID);
			_disposed = true;
	
		}

		bool _disposed = false;		
		#endregion //Constructor/Destructor/Init/Cleanup
		#region Proerties
		internal override GSMDeviceStateType StateType
		{
			get { return GSMDeviceStateType.IncommingCall; }
		}

		internal override bool Connected
		{
			get { return true; }
		}
		internal override bool Idle
		{
			get { return false; }
		}
		#endregion //Proerties

		private void _timer_OnTick()
		{
			try
			{
				int count = this.Context.ATEventQueue.Count;
				if (count > 0)
				{
					this.DoDeque();
				}
				// Because _lastPhoneActivityStatusRequest starts at MinValue, the first tick polls
				// at once. After that a poll runs once 1.5 s have passed: a poll at 10.0 s allows
				// the next one at 11.5 s.
				if (this._lastPhoneActivityStatusRequest.Add(this.PhoneStatusRequestInterval) <= DateTime.Now)
				{
					this.DoRequestPhoneStatus(this.Context.GSMDeviceInfo.DisregardCallInProgressStatus);
				}
			}
			catch
			{
			}
		}

		#region Private Methods

		private void DoRequestPhoneStatus(bool disregardCallInProgress)
		{
			PhoneActivityStatusCommand phoneActivityStatusCommand = new PhoneActivityStatusCommand();
			ATCommand<PhoneActivityStatusResponse>.Output output = phoneActivityStatusCommand.Execute(this.Context.Terminal);
			// CallInProgress moves to the call state unless DisregardCallInProgressStatus is set,
			// and Ready returns to idle. Any other status keeps the device in this state.
			if (!disregardCallInProgress && output.Response.PhoneActivityStatus == PhoneActivityStatus.CallInProgress)
			{
				this.TransitionToCallInProgressState();
			}
			else if (output.Response.PhoneActivityStatus == PhoneActivityStatus.Ready)
			{
				this.TransitionToIdleState();
			}
			// The poll time is stored only after a poll that did not throw, so an exception makes
			// the next tick poll again.
			this._lastPhoneActivityStatusRequest = DateTime.Now;
		}

		private void TransitionToIdleState()
		{
			// Ring, caller-ID and no-carrier events are cleared first, so the idle state's drain
			// does not read a stale ring and switch straight back to this state.
			this.Context.ClearATEventsOfType(typeof(CallingLineIdentificationEvent.Parsed));
			this.Context.ClearATEventsOfType(typeof(CRingEvent.Parsed));
			this.Context.ClearATEventsOfType(typeof(RingEvent.Parsed));
			this.Context.ClearATEventsOfType(typeof(NoCarrierEvent.Parsed));
			this.Context.ChangeGSMDeviceState(this, new GSMDeviceIdleState(this.Context));
		}



		private void TransitionToCallInProgressState()
		{
			// Only ring events are dropped here; caller-ID and no-carrier entries stay queued for
			// the call state.
			this.Context.ClearATEventsOfType(typeof(CRingEvent.Parsed));
			this.Context.ClearATEventsOfType(typeof(RingEvent.Parsed));
			this.Context.ChangeGSMDeviceState(this, new GSMDeviceCallInProgressState(this.Context));
		}

		internal override void Hangup()
		{
			HangupCommand hangupCommand = new HangupCommand();
			hangupCommand.Execute(this.Context.Terminal);
		    this.TransitionToIdleState();
		}

		internal override void Answer()
		{
			AnswerCommand answerCommand = new AnswerCommand();
			ATCommand<NoResponse>.Output output = answerCommand.Execute(this.Context.Terminal);
			// A failed answer abandons the call and returns to idle.
			if (output.Result == ATCommandOutputResult.OK)
			{
				this.TransitionToCallInProgressState();
				return;
			}
			this.TransitionToIdleState();
		}

		internal void DoDeque()
		{
			try
			{
				while (this.Context.ATEventQueue.Count > 0)
				{
					ParsedATEvent peek = this.Context.ATEventQueue.Peek();
					// Draining stops at the first event that is not high priority, leaving it and
					// everything after it in the queue.
					if (peek.Priority != ATEventPriority.HIGH)
					break;
					if (peek is CallingLineIdentificationEvent.Parsed)
					{
						this.Context.ATEventQueue.Pop();
						this.HandleCallingLineIdentifictaion((CallingLineIdentificationEvent.Parsed)peek);
						break;
					}
					if (peek is CRingEvent.Parsed)
					{
						this.Context.ATEventQueue.Pop();
						CRingType ringType = ((CRingEvent.Parsed)peek).RingType;
						// A non-voice ring is hung up, which also moves the device to idle.
						if (ringType == CRingType.VOICE)
						{
							this.HandleRingEvent((RingEvent.Parsed)peek);
						}
						else
						{
							this.Hangup();
						}
					}
					else if (peek is RingEvent.Parsed)
					{
						this.Context.ATEventQueue.Pop();
						this.HandleRingEvent((RingEvent.Parsed)peek);
					}
					else if (peek is NoCarrierEvent.Parsed)
					{
						this.Context.ATEventQueue.Pop();
						this.TransitionToIdleState();
						break;
					}
				}
			}
			catch (NullReferenceException)
			{
				if (this.Context == null)
				{
					Dispose();
				}
			}
			finally
			{
				// The drain re-arms the tick at 900 ms unless Cleanup has already set _disposed.
				if(!_disposed)
				{
					_timerID = TimerFactory.Instance.MultiTimer.Register(new OnTickHandler(this._timer_OnTick), this.LaterInterval);
				}
			}
		}

		private DateTime _lastRingEvent = DateTime.MinValue;
		private int _timerID =-1;

		private void HandleRingEvent(RingEvent.Parsed ringEvent)
		{
			// The ring clock only moves forward, so an event with an older timestamp leaves it
			// unchanged.
			if (ringEvent.TimeStamp > this._lastRingEvent)
			{
				this._lastRingEvent = ringEvent.TimeStamp;
			}
		}

		private void HandleCallingLineIdentifictaion(CallingLineIdentificationEvent.Parsed parsedEvent)
		{
			Context.DialerInfo.SetPhoneNumber(parsedEvent.Number);
		}

		internal override void Disconnect()
		{
			// The queue is cleared before and again after the hangup, along with terminal input
			// and output. Replies produced by the hangup are therefore discarded before the base
			// disconnect runs.
			this.Context.ATEventQueue.Clear();
			HangupCommand hangupCommand = new HangupCommand();
			hangupCommand.Execute(this.Context.Terminal);
			this.Context.Terminal.ClearInput();
			this.Context.Terminal.ClearOutput();
			this.Context.ATEventQueue.Clear();
			base.Disconnect();
		}
		#endregion //Private Methods

		#region Ovverided from base
		public override string ToString()
		{
			return "Incoming Call";
		}
		#endregion //Ovverided from base
	}
}
