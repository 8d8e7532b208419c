/*
 * Runs the GSM device as a state machine: each GSMDeviceState subclass is one mode of the
 * terminal, and the IGSMDeviceContext moves from one state to the next through
 * ChangeGSMDeviceState(current, next). Operations a state does not override throw
 * InvalidStateException from the base class. States that work in the background register a
 * one-shot MultiTimer callback, unregister it at the start of each tick, register again while work
 * remains, and unregister it in Cleanup. Shared data lives in the context: the terminal, the AT
 * event queue, the message memories and DialerInfo, which the base constructor resets for every
 * new state.
 */
using System;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.GSM.ATLib;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using LanriNia.Communicator.GSMContracts;
using LanriNia.Communicator.GSMContracts.Utils;

namespace LanriNia.Communicator.GSM.GSMDevice
{
	abstract class GSMDeviceState : IDisposable
	{
		IGSMDeviceContext _context;

		/// <summary>
		/// Connected is read here, before the subclass constructor body runs, so overrides must not
		/// depend on subclass fields. Every new state resets the dialer to Available or Unavailable
		/// and clears StartedAt.
		/// </summary>
		protected GSMDeviceState(IGSMDeviceContext context)
		{
			this._context = context;

			if( this.Connected )
			{
				this._context.DialerInfo.SetState( DialState.Available );
			}
			else
			{
				this._context.DialerInfo.SetState( DialState.Unavailable );
			}

			this._context.DialerInfo.StartedAt = DateTime.MinValue;
		}

		~GSMDeviceState()
		{
			this._context = null;
			this.Cleanup();
		}

		/// <summary>
		/// Clears the context first, so timer callbacks that are still pending find Context null
		/// and stop. Cleanup can run both from here and from the subclass finalizers.
		/// </summary>
		public void Dispose()
		{
			this._context = null;
			this.Cleanup();
			GC.SuppressFinalize(this);
		}

		internal virtual object Details
		{
			get{ return null; }
		}

		protected IGSMDeviceContext Context
		{
			get{ return this._context; }
		}

		protected abstract void Cleanup();

		#region Behaviors
		abstract internal GSMDeviceStateType StateType{get;}
		abstract internal bool Connected{get;}
		abstract internal bool Idle{get;}

		internal virtual void ATEventEnqued()
		{}

		internal virtual void Answer()
		{
			throw new InvalidStateException();
		}

		internal virtual void Dial( string phoneNumber )
		{
			throw new InvalidStateException();
		}

		internal virtual void Hangup()
		{
			throw new InvalidStateException();
		}

		internal virtual void EstablishCommunication()
		{
			throw new InvalidStateException();
		}

		internal virtual void Initialize()
		{
			throw new InvalidStateException();
		}

		internal virtual void StartGetDeviceMessages( int id )
		{
			throw new InvalidStateException();
		}

		internal void StartUpdateMemoryInfo( int id )
		{
			throw new InvalidStateException();
		}

        internal virtual void Send(int id, params UserOriginatedSMSMessage[] messages)
		{
			throw new InvalidStateException();
		}

		internal virtual void DeleteDeviceMessages( int id, ICollection<SMSMessagePart> messageParts, int countOfOldest )
		{
			throw new InvalidStateException();
		}

		internal virtual void OpenPort( int port )
		{
			throw new InvalidStateException();
		}

		/// <summary>
		/// Shared by the subclasses: it closes the port and hands the context a fresh PortNotOpened
		/// state, which marks the dialer Unavailable.
		/// </summary>
		internal virtual void Disconnect()
		{
			Context.Terminal.ClosePort();
			Context.ChangeGSMDeviceState( this, new GSMDevicePortNotOpenedState(Context) );
		}
		#endregion		
	}

	class GSMDeviceDeletingDeviceMessagesState : GSMDeviceState
	{
        private const int PrimaryInterval = 1;

		private int _timerID = -1;

		private readonly int _id;
		private List<SMSMessagePart> _messagesToDelete;
		private readonly int _countOfOldest;


		/// <summary>
		/// Copies the parts into its own list and starts the work 1 ms later on a timer callback,
		/// so the constructor returns without touching the terminal.
		/// </summary>
		internal GSMDeviceDeletingDeviceMessagesState(IGSMDeviceContext context, int id, ICollection<SMSMessagePart> messageParts, int countOfOldest)
			: base(context)
		{
			this._id = id;
			this._messagesToDelete = new List<SMSMessagePart>();
			this._messagesToDelete.AddRange(messageParts);
			this._countOfOldest = countOfOldest;

			this._timerID = TimerFactory.Instance.MultiTimer.Register(this._doOperation_OnTick, TimeSpan.FromMilliseconds(PrimaryInterval));
		}

		~GSMDeviceDeletingDeviceMessagesState()
		{
			this.Cleanup();
		}


		protected override void Cleanup()
		{
			TimerFactory.Instance.MultiTimer.Unregister(this._timerID);
		}

		internal override GSMDeviceStateType StateType
		{
			get
			{
				return GSMDeviceStateType.DeletingMessages;
			}
		}

		internal override bool Connected
		{
			get
			{
				return true;
			}
		}

		internal override bool Idle
		{
			get
			{
				return false;
			}
		}


		private void _doOperation_OnTick()
		{
			try{
				TimerFactory.Instance.MultiTimer.Unregister(this._timerID);

				List<SMSMessagePart> deletedMessages, alreadyDeletedMessages;
				this.DoDelete(out deletedMessages, out alreadyDeletedMessages);
				int messageCountInMemory = this.Context.GSMDeviceMemories.GetMessageCountInMemory1Memories(this.Context.Terminal);
                
                // The context is kept in a local because the change to the idle state can dispose
                // this state, which clears Context. The event is then raised through the saved
                // reference.
                IGSMDeviceContext oldContext = this.Context;
				this.Context.ChangeGSMDeviceState(this, new GSMDeviceIdleState(this.Context));
                oldContext.RaiseMessagesDeletedEvent(_id, deletedMessages, alreadyDeletedMessages, messageCountInMemory);
			}
			catch(NullReferenceException)
			{
			}
		}

		private void DoDelete(out List<SMSMessagePart> deletedMessages, out List<SMSMessagePart> alreadyDeletedMessages)
		{
			deletedMessages = new List<SMSMessagePart>();
			alreadyDeletedMessages = new List<SMSMessagePart>();

			//Sort the list
			if( this._countOfOldest > 0 )
			{
				// LINQ OrderBy is stable, so the later sorts become the higher keys. The final
				// order is by DeviceID, then Memory, then TimeStamp (when countOfOldest > 0) or
				// MemoryIndex.
				this._messagesToDelete = this._messagesToDelete.OrderBy(p => p, new SMSMessagePartComparer(SMSMessagePartComparer.SMSMessagePartCompareOption.TimeStamp, true)).ToList();
			}
			else
			{
				this._messagesToDelete = this._messagesToDelete.OrderBy(p => p, new SMSMessagePartComparer(SMSMessagePartComparer.SMSMessagePartCompareOption.MemoryIndex, true)).ToList();
			}
				
			this._messagesToDelete = this._messagesToDelete.OrderBy(p => p, new SMSMessagePartComparer(SMSMessagePartComparer.SMSMessagePartCompareOption.Memory, true)).ToList();
            this._messagesToDelete = this._messagesToDelete.OrderBy(p => p, new SMSMessagePartComparer(SMSMessagePartComparer.SMSMessagePartCompareOption.DeviceID, true)).ToList();

			foreach (SMSMessagePart part in this._messagesToDelete)
			{
				// Parts from another device are skipped and end up in neither output list.
				if (part.DeviceID == this.Context.GSMDeviceInfo.SerialNumber)
				{
					if (this.DeleteDeviceMessage(part))
					{
						deletedMessages.Add(part);
						// With countOfOldest = 2, the loop stops after the second successful
						// delete. A value of 0 or less deletes every matching part.
						if ((this._countOfOldest > 0) && (deletedMessages.Count >= this._countOfOldest))
							break;
					}
					else
					{
						// A part whose delete fails or whose memory is unsupported is reported as
						// already deleted.
						alreadyDeletedMessages.Add(part);
					}
				}
			}
		}

		private bool DeleteDeviceMessage( SMSMessagePart messagePart)
		{
			string memory = messagePart.Memory;
			int memoryIndex = messagePart.MemoryIndex;

			// An "MT" location is translated into its ME or SM memory and index when the device
			// cannot select MT directly.
			if( memory == "MT" && !this.Context.GSMDeviceMemories.SupportsMemory1("MT") )
			{
				this.Context.GSMDeviceMemories.MtToMeOrSm(this.Context.GSMDeviceInfo, memoryIndex,
					out memory, out memoryIndex);
			}

			if( !this.Context.GSMDeviceMemories.SupportsMemory1(memory) )
			{
				return false;
			}

			// Memory 1 is switched only when the part lives in a different memory, which saves a
			// command for runs of parts in the same memory.
			if (memory != this.Context.GSMDeviceMemories.CurrentMemory1.Memory)
			{
                this.Context.GSMDeviceMemories.SetAndUpdateMemory1(this.Context.Terminal, memory);
			}

			GetSupportedDeleteMessageFlagsCommand getSupportedDelFlagsCommand = new GetSupportedDeleteMessageFlagsCommand();
			ATCommand<GetSupportedDeleteMessageFlagsResponse>.Output getSupportedDelFlagsOutput = getSupportedDelFlagsCommand.Execute(Context.Terminal);

			bool deleted = false;
			// The supported flags are queried on every delete. DeleteSpecifiedMessage is
			// preferred, and the no-flag form is the fallback. If neither is supported, nothing is
			// deleted.
			if(getSupportedDelFlagsOutput.Response.Supports(DeleteMessageFlag.DeleteSpecifiedMessage))
			{
				DeleteMessageCommand deleteCommand = new DeleteMessageCommand();
				deleteCommand.DeleteFlag = DeleteMessageFlag.DeleteSpecifiedMessage;
				deleteCommand.Index = memoryIndex;
				ATCommand<NoResponse>.Output deleteOutput = deleteCommand.Execute(this.Context.Terminal);

				deleted = deleteOutput.Result == ATCommandOutputResult.OK;
			}
			else if(getSupportedDelFlagsOutput.Response.Supports(DeleteMessageFlag.DeleteSpecifiedMessageNoFlag))
			{
				DeleteMessageCommand deleteCommand = new DeleteMessageCommand();
				deleteCommand.DeleteFlag = DeleteMessageFlag.DeleteSpecifiedMessageNoFlag;
				deleteCommand.Index = memoryIndex;
				ATCommand<NoResponse>.Output deleteOutput = deleteCommand.Execute(this.Context.Terminal);

				deleted = deleteOutput.Result == ATCommandOutputResult.OK;
			}

			if( deleted )
			{
				// Keeps the cached usage count of memory 1 in step without asking the device
				// again.
				Context.GSMDeviceMemories.CurrentMemory1.Used += -1;
			}

			return deleted;
		}

		public override string ToString()
		{
			return "Deleting Device Messages";
		}
	}

	class GSMDeviceOutgoingCallState2 : GSMDeviceState
	{
		private bool _disposed = false;

        private bool _dialCommandInitiated = false;
        private bool _dialCommandReturned = false;

		private readonly string _phoneNumber;

		int _timerID = -1;

		DateTime _lastListCurrentCalls = DateTime.MinValue;

		readonly TimeSpan ListCurrentCallsInterval = TimeSpan.FromSeconds(1.5);

		readonly TimeSpan PrimaryInterval = TimeSpan.FromMilliseconds(10);

		readonly TimeSpan LaterInterval = TimeSpan.FromMilliseconds(900);

		/// <summary>
		/// Runs after the base constructor has set the dialer to Available, and overrides that with
		/// InProgress, outbound and the number.
		/// </summary>
		internal GSMDeviceOutgoingCallState2(IGSMDeviceContext context, string phoneNumber) : base(context)
		{
			Context.DialerInfo.SetState(DialState.InProgress);
			Context.DialerInfo.SetDirection(DialDirection.OutBound);
			Context.DialerInfo.SetPhoneNumber(phoneNumber);
			this._phoneNumber = phoneNumber;

			this._timerID = TimerFactory.Instance.MultiTimer.Register(this._timer_OnTick, PrimaryInterval);

			this._lastListCurrentCalls = DateTime.Now;
		}

		~GSMDeviceOutgoingCallState2()
		{
			Cleanup();
		}

		protected override void Cleanup()
		{
			TimerFactory.Instance.MultiTimer.Unregister(this._timerID);

			this._disposed = true;
		}

		internal override GSMDeviceStateType StateType
		{
			get
			{
				return GSMDeviceStateType.OutgoingCall;
			}
		}

		internal override bool Connected
		{
			get
			{
				return true;
			}
		}

		internal override bool Idle
		{
			get
			{
				return false;
			}
		}

		private void _timer_OnTick()
		{
			// Each tick is one-shot. The timer is unregistered first and registered again at the
			// end with the slower 900 ms interval.
			TimerFactory.Instance.MultiTimer.Unregister(this._timerID);

			if( this.Context == null )
			{
				return;
			}

			try
			{
				// The first tick dials. Every later tick drains high-priority events and polls the
				// call list.
				if (!this._dialCommandInitiated)
				{
					if (!this.DoDial(this._phoneNumber))
					{
						this.Context.ChangeGSMDeviceState(this, new GSMDeviceIdleState(this.Context));
					}
				}
				else
				{
					if (this.Context.ATEventQueue.Count > 0)
					{
						this.DoDeque();
					}
					// Polls the call list once 1.5 s have passed since the time held in
					// _lastListCurrentCalls.
					if ((this._lastListCurrentCalls.Add(this.ListCurrentCallsInterval)) <= DateTime.Now)
					{
						this.DoListCurrentCalls();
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
			catch (Exception){}

			this._timerID = TimerFactory.Instance.MultiTimer.Register(this._timer_OnTick, LaterInterval);
		}

		private bool DoDial(string phoneNumber)
		{
            // Set before the command is sent, so Hangup can tell that a dial is in flight: started
            // but not yet returned. A throwing command clears the flag and returns false, and the
            // tick then moves to idle.
            this._dialCommandInitiated = true;

			try
			{
                DialCommand dial = new DialCommand(phoneNumber);
                ATCommand<NoResponse>.Output dialOutput = dial.Execute(Context.Terminal);
                this._dialCommandReturned = true;

				return dialOutput.Result == ATCommandOutputResult.OK;
			}
			catch (Exception)
			{
                this._dialCommandInitiated = false;
				return false;
			}
		}

		private void DoListCurrentCalls()
		{
			ListCurrentCallsCommand lccc = new ListCurrentCallsCommand();
			ATCommand<ListCurrentCallsResponse>.Output lcccOutput = lccc.Execute(this.Context.Terminal);

			if ((lcccOutput.Result == ATCommandOutputResult.OK))
			{
				// No listed calls means the outgoing call has ended, so the state goes idle. An
				// Active or Held entry 1 means the call was answered. Any other state keeps
				// polling.
				if (lcccOutput.Response.CurrentCalls.Count == 0)
				{
					this.Context.ChangeGSMDeviceState(this, new GSMDeviceIdleState(this.Context));
				}
				else if ((lcccOutput.Response.CurrentCalls[1].State == CLCCEntryState.Active) ||
					(lcccOutput.Response.CurrentCalls[1].State == CLCCEntryState.Held) )
				{
					this.Context.ChangeGSMDeviceState(this, new GSMDeviceCallInProgressState(this.Context));
				}
			}
		}

		internal override void Hangup()
		{
            // While the dial command is still blocking, hanging up means aborting that command,
            // with a 1 s limit. If the abort fails, the method returns and the state stays
            // unchanged. Otherwise a plain OK command is sent.
            if (this._dialCommandInitiated && !this._dialCommandReturned)
            {
                if (!Context.Terminal.AbortCommand(TimeSpan.FromSeconds(1)))
                {
                    return;
                }

                if (Context != null)
                {
                    ATOKCommand ok = new ATOKCommand();
                    ok.Execute(Context.Terminal);
                }
            }
            else
            {
                HangupCommand hangup = new HangupCommand();
                hangup.Execute(this.Context.Terminal);

                Context.ChangeGSMDeviceState(this, new GSMDeviceIdleState(Context));
            }
		}

		internal void DoDeque()
		{
			try
			{
				// Peeks before popping, so the first event that is not high priority stays queued.
				// Ring events are dropped during an outgoing call. NO CARRIER ends the call and
				// moves to idle.
				while (Context.ATEventQueue.Count > 0)
				{
					ParsedATEvent elementInQueue = this.Context.ATEventQueue.Peek();

					//Stop at the first non-priority event
					if (elementInQueue.Priority != ATEventPriority.HIGH)
					{
						return;
					}
					else if (elementInQueue is CRingEvent.Parsed)
					{
						this.Context.ATEventQueue.Pop();
						continue;
					}
					else if (elementInQueue is RingEvent.Parsed)
					{
						this.Context.ATEventQueue.Pop();
						continue;
					}
					else if (elementInQueue is NoCarrierEvent.Parsed)
					{
						this.Context.ATEventQueue.Pop();

						this.Context.ChangeGSMDeviceState(this, new GSMDeviceIdleState(this.Context));
						return;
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
				// Registers the tick again only if Cleanup has not run.
				if( !this._disposed )
				{
					this._timerID = TimerFactory.Instance.MultiTimer.Register(this._timer_OnTick, LaterInterval);
				}
			}
		}

		internal override void Disconnect()
		{
			// A pending dial is forced to abort before the base class closes the port.
			AbortDialCommand abort = new AbortDialCommand();

			this.Context.Terminal.ForceCommand(abort);
			this.Context.Terminal.AbortCommand(TimeSpan.FromSeconds(1));

			base.Disconnect();
		}

		public override string ToString()
		{
			return "Outgoing Call";
		}
	}

	class GSMDevicePortNotOpenedState : GSMDeviceState
	{
		private const int PrimaryOpenPortInterval = 1;
		private const int SecondaryOpenPortInterval = 20 * 1000;

		private bool _continue = false;
		int _timerID = -1;
		private int _port = -1;

		internal GSMDevicePortNotOpenedState(IGSMDeviceContext context) : base(context)
		{
		}

		/// <summary>
		/// A port number of 0 or less leaves the state waiting for an explicit OpenPort call.
		/// </summary>
		internal GSMDevicePortNotOpenedState(IGSMDeviceContext context, int portNumber) : this(context)
		{
			if (portNumber > 0)
			{
				this.OpenPort(portNumber);
			}
		}

		~GSMDevicePortNotOpenedState()
		{
			this.Cleanup();
		}

		protected override void Cleanup()
		{
			TimerFactory.Instance.MultiTimer.Unregister(this._timerID);
		}

		private void _doOpenPort_OnTick()
		{
			TimerFactory.Instance.MultiTimer.Unregister(this._timerID);

			// A failed open is retried every 20 s while _continue is set. A successful open moves
			// to the CommunicationNotEstablished state inside DoOpenPort.
			if (!this.DoOpenPort())
			{
				if (this._continue)
				{
					this._timerID = TimerFactory.Instance.MultiTimer.Register(this._doOpenPort_OnTick, TimeSpan.FromMilliseconds(SecondaryOpenPortInterval));
				}
			}
		}

		internal override GSMDeviceStateType StateType
		{
			get { return GSMDeviceStateType.PortNotOpened; }
		}
		internal override bool Connected
		{
			get { return false; }
		}

		internal override bool Idle
		{
			get { return false; }
		}

		internal sealed override void OpenPort(int port)
		{
			this._port = port;
			this._continue = true;

			// The first attempt runs 1 ms later on the timer callback instead of inside the
			// caller.
			this._timerID = TimerFactory.Instance.MultiTimer.Register(this._doOpenPort_OnTick, TimeSpan.FromMilliseconds(PrimaryOpenPortInterval));
		}


		private bool DoOpenPort()
		{
			if( this.Context.Terminal.OpenPort(this._port) )
			{
				this.Context.ChangeGSMDeviceState(this, new GSMDeviceCommunicationNotEstablishedState(this.Context, true));
				return true;
			}

			return false;
			
		}

		public override string ToString()
		{
			return "Port Not Opened";
		}
	}
}
