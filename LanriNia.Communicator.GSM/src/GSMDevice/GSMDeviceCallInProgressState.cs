/*
 * Keeps a GSM device in the in-call state: on entry it marks the dialer as in progress and
 * registers a tick handler on the shared multi-timer. Each tick drains high-priority call events
 * from the context's queue and, at most every 1.5 seconds, asks the phone for its activity status.
 * A NO CARRIER event, a Ready status or a hangup request moves the device to the idle state
 * through the context, after the call-related events are purged from the queue. Cleanup
 * unregisters the timer ID last stored and sets a flag so the dequeue path stops registering the
 * handler again.
 */
using System;
using LanriNia.Communicator.GSM.ATLib;
using LanriNia.Communicator.GSMContracts;
using LanriNia.Communicator.GSMContracts.Utils;

namespace LanriNia.Communicator.GSM.GSMDevice
{
    #region GSMDeviceCallInProgressState
    class GSMDeviceCallInProgressState : GSMDeviceState
    {
        bool _disposed;
        /// <summary>
        /// Holds -1 until the constructor registers; DoDeque overwrites it with each new
        /// registration, and Cleanup unregisters whichever ID is current.
        /// </summary>
        int _timerID = -1;
        readonly TimeSpan PrimaryInterval = TimeSpan.FromMilliseconds(10);
        readonly TimeSpan LaterInterval = TimeSpan.FromMilliseconds(300);

        /// <summary>
        /// MinValue makes the first tick request the status at once, because MinValue plus 1.5
        /// seconds is always before now.
        /// </summary>
        DateTime _lastPhoneActivityStatusRequest = DateTime.MinValue;
        readonly TimeSpan PhoneStatusRequestInterval = TimeSpan.FromSeconds(1.5d);


        internal GSMDeviceCallInProgressState(IGSMDeviceContext context)
            : base(context)
        {
            Context.DialerInfo.SetState(DialState.InProgress);
            Context.DialerInfo.StartedAt = DateTime.Now;
            // The tick handler is registered at 10 ms on entry; DoDeque registers it again at 300
            // ms.
            _timerID = TimerFactory.Instance.MultiTimer.Register(new OnTickHandler(_timer_OnTick), PrimaryInterval);
        }

        protected override void Cleanup()
        {
            TimerFactory.Instance.MultiTimer.Unregister(_timerID);
            _disposed = true;
        }

        internal override GSMDeviceStateType StateType
        {
            get { return GSMDeviceStateType.CallInProgress; }
        }
        internal override bool Connected
        {
            get { return true; }
        }
        internal override bool Idle
        {
            get { return false; }
        }

        #region Message handling

        void _timer_OnTick()
        {
            try
            {
                // Both checks run on every tick; a queue with only low-priority events still gets
                // its status poll.
                if (Context.ATEventQueue.Count > 0)
                    DoDeque();
                if (_lastPhoneActivityStatusRequest.Add(PhoneStatusRequestInterval) <= DateTime.Now)
                    DoRequestPhoneStatus();
            }
            catch (NullReferenceException)
            {
                // A null context means the device has been torn down under this state, so the
                // state disposes itself instead of reporting the error; other exceptions are
                // swallowed so a tick never throws.
                if (Context == null)
                    Dispose();
            }
            catch { }
        }
        #endregion

        #region Command Implementations

        internal override void Hangup()
        {
            // Just accept the request immedeately, since we have a high
            // probalbility that the phone is no longer connected..
            try
            {
                HangupCommand cmd = new HangupCommand();
                cmd.Execute(Context.Terminal);

                // The transition runs right after the command without checking any reply.
                TransitionToIdleState();
            }
            catch (NullReferenceException)
            {
                if (Context == null)
                    Dispose();
            }
        }
        #endregion

        internal void DoDeque()
        {
            try
            {
                // Events are peeked, not popped, so an event this state does not handle stays
                // queued for whatever state comes next.
                while (Context.ATEventQueue.Count > 0)
                {
                    // Peak first..
                    ParsedATEvent ev = Context.ATEventQueue.Peek();
                    // Only HIGH events are handled here; the first non-HIGH event ends the loop.
                    if (ev.Priority != ATEventPriority.HIGH) break;

                    if (ev is CallingLineIdentificationEvent.Parsed)
                    {
                        // The caller-ID event is not popped; the loop ends after the number is
                        // copied, and the event stays queued until TransitionToIdleState clears
                        // events of that type.
                        HandleCallingLineIdentifictaion((CallingLineIdentificationEvent.Parsed)ev);
                        break;
                    }
                    else if (ev is CRingEvent.Parsed)
                        Context.ATEventQueue.Pop();
                    else if (ev is RingEvent.Parsed)
                        Context.ATEventQueue.Pop();
                    else if (ev is NoCarrierEvent.Parsed)
                    {
                        // Pop..
                        Context.ATEventQueue.Pop();
                        // TransitionToIdleState clears the remaining call events and swaps the
                        // device state, so the loop must stop here.
                        TransitionToIdleState();
                        break;
                    }
                    else
                        break;
                }
            }
            catch (NullReferenceException)
            {
                if (Context == null)
                    Dispose();
            }
            finally
            {
                // Runs on every exit path, including after a transition, unless Cleanup has
                // already set _disposed.
                if (!_disposed) _timerID = TimerFactory.Instance.MultiTimer.Register(new OnTickHandler(_timer_OnTick),
                                                   LaterInterval);
            }
        }

        private void DoRequestPhoneStatus()
        {
            // The timestamp is set before the command runs, so a slow or failing command still
            // waits out the full interval. For example, a request at 12.0 s allows the next one on
            // the first tick at or after 13.5 s.
            _lastPhoneActivityStatusRequest = DateTime.Now;

            PhoneActivityStatusCommand cmd = new PhoneActivityStatusCommand();
            PhoneActivityStatusCommand.Output output = cmd.Execute(Context.Terminal);
            // A Ready activity status means the phone is no longer in a call, so the state falls
            // back to idle.
            if (output.Response.PhoneActivityStatus == PhoneActivityStatus.Ready)
            {
                // Connection is destroyed..
                TransitionToIdleState();
            }
        }

        private void HandleCallingLineIdentifictaion(CallingLineIdentificationEvent.Parsed parsedEvent)
        {
            Context.DialerInfo.SetPhoneNumber(parsedEvent.Number);
        }

        /// <summary>
        /// The events are purged first so the new idle state does not react to ring or carrier
        /// messages left over from this call. ChangeGSMDeviceState then disposes this object, since
        /// it is the current state.
        /// </summary>
        private void TransitionToIdleState()
        {
            try
            {
                // Clear queue on some of the events
                Context.ClearATEventsOfType(typeof(CallingLineIdentificationEvent.Parsed));
                Context.ClearATEventsOfType(typeof(CRingEvent.Parsed));
                Context.ClearATEventsOfType(typeof(RingEvent.Parsed));
                Context.ClearATEventsOfType(typeof(NoCarrierEvent.Parsed));

                // Transition to idle..
                Context.ChangeGSMDeviceState(this, new GSMDeviceIdleState(Context));
            }
            catch (NullReferenceException) { }
        }
        /// <summary>
        /// The call is hung up before base.Disconnect runs.
        /// </summary>
        internal override void Disconnect()
        {
            HangupCommand cmd = new HangupCommand();
            cmd.Execute(Context.Terminal);
            base.Disconnect();
        }
        public override string ToString()
        {
            return "Call In Progress";
        }
    }
    #endregion
}
