using System;

namespace LanriNia.Communicator.SkypeContracts
{
    /// <summary>
    /// Calls: the pending call and the missed calls per contact.
    /// </summary>
    public interface ICallManager
    {
        event EventHandler SkypeCallReceived;
        event EventHandler SkypeCallInProgress;
        event EventHandler SkypeCallEnded;
        event EventHandler SkypeCallStatusChanged;

        void PlaceCall(string skypeName);
        ISkypeCallInt GetPendingCall();
        void AnswerPendingCall();
        void FinishPendingCall();
        long GetPendingCallDuration();
        int GetMissedCallCount(string contactName);
        int GetTotalMissedCallsCount();
        void DeleteMissedCalls(string contactName);
        void ClearCache();
    }
}
