/*
 * Tracks the single pending call reported by the Skype wrapper and keeps per-contact missed-call
 * counts. The constructor subscribes to the wrapper's four call events. The incoming and
 * in-progress handlers replace the pending call and attach a picture path. The status handler
 * copies only the status and counts misses. Each handler then raises its own argument-less event,
 * so listeners read the call back through GetPendingCall. Answering, finishing and duration go
 * straight to the wrapper.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using LanriNia.Communicator.SkypeContracts;
using LanriNia.Communicator.SkypeEngine.Skype;
using LanriNia.Communicator.SkypeEngine.Utilities;

namespace LanriNia.Communicator.SkypeEngine
{
    [Export(typeof(ICallManager))]
    public class CallManager : ICallManager
    {
        private readonly ISkypeWrapper _skypeWrapper;
        private readonly IPictureManager _pictureManager;
        /// <summary>
        /// Null until the first incoming, in-progress or status event arrives.
        /// </summary>
        private ISkypeCallInt _pendingCall;
        /// <summary>
        /// Keyed by partner Skype name; DeleteMissedCalls keeps entries at zero, and only
        /// ClearCache removes them.
        /// </summary>
        private Dictionary<string, int> _missedCalls;
        public event EventHandler SkypeCallReceived;
        public event EventHandler SkypeCallInProgress;
        public event EventHandler SkypeCallEnded;
        public event EventHandler SkypeCallStatusChanged;

        [ImportingConstructor]
        public CallManager(ISkypeWrapper skypeWrapper, IPictureManager pictureManager)
        {
            _skypeWrapper = skypeWrapper;
            _pictureManager = pictureManager;
            _skypeWrapper.IncomingCallReceived += IncomingCallHandler;
            _skypeWrapper.CallInProgress += CallInProgressHandler;
            _skypeWrapper.CallEnded += CallEndedHandler;
            _skypeWrapper.CallStatusChanged += CurrentCallStatusChangedHandler;
            _missedCalls = new Dictionary<string, int>();
        }

        public void PlaceCall(string skypeName)
        {
            // A new call is refused only while the pending call is still ringing; with no pending
            // call, it is always placed.
            if (_pendingCall == null || _pendingCall.Status != CallStatus.Ringing)
            {
                _skypeWrapper.PlaceCall(skypeName);
            }
        }

        public void IncomingCallHandler(object sender, ParameterizedEventArgs<ISkypeCallInt> e)
        {
            UpdatePendingCall(e);
            // The pending call is updated before firing, so listeners calling GetPendingCall see
            // this call with its picture path.
            EventHelper.Fire(SkypeCallReceived, this, EventArgs.Empty);
        }

        private void CallInProgressHandler(object sender, ParameterizedEventArgs<ISkypeCallInt> e)
        {
            UpdatePendingCall(e);
            EventHelper.Fire(SkypeCallInProgress, this, EventArgs.Empty);
        }

        private void CallEndedHandler(object sender, ParameterizedEventArgs<ISkypeCallInt> e)
        {
            // The pending call is left in place, so GetPendingCall still returns the ended call.
            EventHelper.Fire(SkypeCallEnded, this, EventArgs.Empty);
        }

        private void UpdatePendingCall(ParameterizedEventArgs<ISkypeCallInt> e)
        {
            _pendingCall = e.Value;
            _pendingCall.CallerPicture = _pictureManager.GetPicturePath(_pendingCall.PartnerSkypeName);
        }

        public ISkypeCallInt GetPendingCall()
        {
            return _pendingCall;
        }

        public void AnswerPendingCall()
        {
            _skypeWrapper.AnswerPendingCall();
        }

        public void FinishPendingCall()
        {
            _skypeWrapper.FinishPendingCall();
        }

        public long GetPendingCallDuration()
        {
            return _skypeWrapper.GetPendingCallDuration();
        }

        public int GetMissedCallCount(string contactName)
        {
            if (!_missedCalls.ContainsKey(contactName))
            {
                return 0;
            }
            return _missedCalls[contactName];
        }

        public int GetTotalMissedCallsCount()
        {
            // Counts contacts, not calls: a contact with three misses adds one, and contacts reset
            // to zero add none.
            return _missedCalls.Count(c => c.Value > 0);
        }

        public void DeleteMissedCalls(string contactName)
        {
            if (_missedCalls.ContainsKey(contactName))
            {
                // The key is kept at zero rather than removed, which GetTotalMissedCallsCount then
                // skips.
                _missedCalls[contactName] = 0;
            }
        }

        public void ClearCache()
        {
            _missedCalls.Clear();
            if (_pendingCall != null)
            {
                // Resets status and duration to zero but keeps the object, so GetPendingCall still
                // returns it.
                _pendingCall.Status = 0;
                _pendingCall.Duration = 0;
            }
        }

        private void CurrentCallStatusChangedHandler(object sender, ParameterizedEventArgs<ISkypeCallInt> e)
        {
            // The first status event adopts the wrapper's object; later ones copy only Status,
            // keeping the picture path set by UpdatePendingCall.
            if (_pendingCall == null)
            {
                _pendingCall = e.Value;
            }
            else
            {
                _pendingCall.Status = e.Value.Status;
            }            
            // Counted per event: two Missed events for one partner give that partner a count of 2.
            if (e.Value.Status == CallStatus.Missed)
            {
                AddMissedCall(e.Value.PartnerSkypeName);
            }
            EventHelper.Fire(SkypeCallStatusChanged, this, EventArgs.Empty);
        }

        private void AddMissedCall(string contactName)
        {
            if (_missedCalls.ContainsKey(contactName))
            {
                _missedCalls[contactName]++;
            }
            else
            {
                _missedCalls.Add(contactName, 1);
            }
        }
    }
}
