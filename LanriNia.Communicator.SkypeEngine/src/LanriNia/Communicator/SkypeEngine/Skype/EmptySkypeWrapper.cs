/*
 * Stands in for a Skype connection with no real engine behind it. Query methods return fixed
 * values: empty lists, Online, empty strings, new contacts or the current time. Action methods do
 * no work and only raise the matching events through EventHelper.Fire with EventArgs.Empty. The
 * class keeps no data apart from event subscriber lists, so calls can come in any order and never
 * affect one another's results.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.SkypeContracts;
using LanriNia.Communicator.SkypeEngine.Utilities;

namespace LanriNia.Communicator.SkypeEngine.Skype
{
    /// <summary>
    /// Exports this class as an ISkypeWrapper with the attribute's Internal and Dummy flags set.
    /// The shown code does not say how those flags are read.
    /// </summary>
    [AccessabilityExport(typeof(ISkypeWrapper), Internal = true, Dummy = true)]
    public class EmptySkypeWrapper : ISkypeWrapper
    {
        #region ISkypeWrapper Members

        /// <summary>
        /// Builds a new empty list on each call, so a caller that fills it does not change later
        /// results.
        /// </summary>
        public List<IContact> GetAllFriends()
        {
            return new List<IContact>();
        }

        /// <summary>
        /// The contact name is ignored, and OutgoingCallPlaced is raised with empty arguments
        /// rather than a call object.
        /// </summary>
        public void PlaceCall(string contactSkypeName)
        {
            EventHelper.Fire(OutgoingCallPlaced, this, EventArgs.Empty);
        }

        /// <summary>
        /// Raises three events in a fixed order: sending, sent, then inbox changed. The recipient
        /// and text are dropped, and nothing is stored.
        /// </summary>
        public void SendMessage(string contactSkypeName, string message)
        {
            EventHelper.Fire(MessageSending, this, EventArgs.Empty);
            EventHelper.Fire(MessageSent, this, EventArgs.Empty);
            EventHelper.Fire(InboxConversationListChanged, this, EventArgs.Empty);
        }

        public EngineOnlineStatus GetOnlineStatus()
        {
            // Always reports Online, whatever SetOnlineStatus was last given.
            return EngineOnlineStatus.Online;
        }

        public string GetCurrentUserStatusMessage()
        {
            // Always empty, because SetCurrentUserStatusMessage keeps nothing.
            return string.Empty;
        }

        public void SetCurrentUserStatusMessage(string statusMessage)
        {
            EventHelper.Fire(UserMoodMessageChanged, this, EventArgs.Empty);
        }

        public void SetOnlineStatus(int status)
        {
            // The status value is discarded, and only the change notification is raised.
            EventHelper.Fire(OnlineStatusChanged, this, EventArgs.Empty);
        }

        public bool IsReady {
            // Always true, so code that waits for readiness goes on at once, even if StartSkype
            // was never called.
            get { return true; }
        }

        public void StartSkype(bool isOnCSeries)
        {
        }

        /// <summary>
        /// The credentials are never checked. Subscribers receive nine events in this order: login,
        /// contact status, contact mood, incoming call, chat message, search finished,
        /// authorization request, topic change and friend-list sync.
        /// </summary>
        public void LogIn(string username, string password)
        {
            EventHelper.Fire(LoggedIn, this, EventArgs.Empty);
            EventHelper.Fire(ContactStatusChanged, this, EventArgs.Empty);
            EventHelper.Fire(ContactMoodMessageChanged, this, EventArgs.Empty);
            EventHelper.Fire(IncomingCallReceived, this, EventArgs.Empty);
            EventHelper.Fire(ChatMessageReceived, this, EventArgs.Empty);
            EventHelper.Fire(SearchFinished, this, EventArgs.Empty);
            EventHelper.Fire(AuthorizationRequestReceived, this, EventArgs.Empty);
            EventHelper.Fire(ConversationTopicChanged, this, EventArgs.Empty);
            EventHelper.Fire(FriendListSynchronized, this, EventArgs.Empty);
        }

        public void LogOut()
        {
            EventHelper.Fire(LoggedOut, this, EventArgs.Empty);
        }

        public bool IsLoggedIn {
            // Always false, even right after LogIn has raised LoggedIn.
            get { return false; }
        }

        public void StopSkype()
        {
        }

        public void AttachToSkype()
        {
        }

        /// <summary>
        /// None of the picture methods write anything to picturesDirectory.
        /// </summary>
        public void GetContactPicture(DranoVo.IContact contact, string picturesDirectory, string fileExtension)
        {
        }

        public void GetContactPicture(string contactName, string picturesDirectory, string fileExtension)
        {
        }

        public void GetUserPicture(string userName, string picturesDirectory, string fileExtension)
        {
        }

        public void GetFoundContactPicture(string contactName, string picturesDirectory, string fileExtension)
        {
        }

        public IContact GetCurrentUser()
        {
            // Each call builds a new SkypeContact with default property values.
            return new SkypeContact();
        }

        public DateTime RecentConversationLastDate(string contactName)
        {
            // Returns the current local time for any name, so two calls give different values.
            return DateTime.Now;
        }

        /// <summary>
        /// Each event below is raised by at least one method in this class, always with
        /// EventArgs.Empty.
        /// </summary>
        public event EventHandler OnlineStatusChanged;
        public event EventHandler UserMoodMessageChanged;
        public event EventHandler LoggedIn;
        public event EventHandler LoggedOut;
        
        public event EventHandler SearchFinished;

        public event EventHandler<ParameterizedEventArgs<ISkypeCallInt>> IncomingCallReceived;
        public event EventHandler<ParameterizedEventArgs<ISkypeCallInt>> OutgoingCallPlaced;
        public event EventHandler<ParameterizedEventArgs<ISkypeCallInt>> CallInProgress;
        public event EventHandler<ParameterizedEventArgs<ISkypeCallInt>> CallEnded;
        public event EventHandler<ParameterizedEventArgs<ISkypeCallInt>> CallStatusChanged;

        public event EventHandler<ParameterizedEventArgs<ISkypeMessage>> ChatMessageReceived;
        public event EventHandler<ParameterizedEventArgs<ISkypeMessage>> MessageSending;
        public event EventHandler<ParameterizedEventArgs<ISkypeMessage>> MessageSent;

        public event EventHandler<SkypeParameterizedEventArgs<EngineOnlineStatus>> ContactStatusChanged;
        public event EventHandler<SkypeParameterizedEventArgs<string>> ContactMoodMessageChanged;
        public event EventHandler AuthorizationRequestReceived;

        public event EventHandler InboxConversationListChanged;
        public event EventHandler<ParameterizedEventArgs<DranoVo.IContact>> ContactAdded;
        public event EventHandler<ParameterizedEventArgs<string>> ContactRemoved;
        public event EventHandler<SkypeParameterizedEventArgs<string>> ConversationTopicChanged;
        public event EventHandler FriendListSynchronized;

        public List<ISkypeMessage> GetMessageHistory(string contactName)
        {
            return new List<ISkypeMessage>();
        }

        /// <summary>
        /// The period is ignored, and the result is empty just like the one-argument overload.
        /// </summary>
        public List<ISkypeMessage> GetMessageHistory(string contactName, DateTime period)
        {
            return new List<ISkypeMessage>();
        }

        public void AnswerPendingCall()
        {
            // Raises CallInProgress and then CallStatusChanged, though there is no pending call,
            // and GetPendingCallDuration still returns 0.
            EventHelper.Fire(CallInProgress, this, EventArgs.Empty);
            EventHelper.Fire(CallStatusChanged, this, EventArgs.Empty);
        }

        public void FinishPendingCall()
        {
            // Raises CallEnded even when AnswerPendingCall was never called.
            EventHelper.Fire(CallEnded, this, EventArgs.Empty);
        }

        public long GetPendingCallDuration()
        {
            return 0;
        }

        public List<IContact> GetRecentContacts()
        {
            return new List<IContact>();
        }

        /// <summary>
        /// Builds a contact with no lookup, using the given name for both fields. For example,
        /// "alice" gives FullName and SkypeName both set to "alice".
        /// </summary>
        public IContact GetRecentContactBySkypeName(string skypeName)
        {
            return new SkypeContact() {FullName = skypeName, SkypeName = skypeName};
        }


        public void ClearHistory(string convIdentity)
        {
        }

        public void ClearHistoryForAllContacts()
        {
        }

        /// <summary>
        /// Raises nothing and stores no results, so GetFoundContacts stays empty. SearchFinished is
        /// raised only from LogIn.
        /// </summary>
        public void SearchContacts(string email, string phone, string skypename, string fullname)
        {
        }

        public List<IContact> GetFoundContacts()
        {
            return new List<IContact>();
        }

        public void SendAuthRequest(string skypeName, string message)
        {
            // Raises ContactAdded without a contact in the arguments. The message is dropped, and
            // GetAllFriends still returns an empty list.
            EventHelper.Fire(ContactAdded, this, EventArgs.Empty);
        }

        public List<string> GetRecentParticipants(string contactName)
        {
            return new List<string>();
        }

        public void ClearTempFolders()
        {
        }

        public void BlockContact(string contactSkypeName)
        {
        }

        public void UnblockContact(string contactSkypeName)
        {
        }

        public void RemoveContact(string contactSkypeName)
        {
            // Raises ContactRemoved without removing anything.
            EventHelper.Fire(ContactRemoved, this, EventArgs.Empty);
        }

        public List<IContact> GetAuthorizationRequests()
        {
            return new List<IContact>();
        }

        /// <summary>
        /// Accepting, rejecting and blocking requests all do nothing, which fits
        /// GetAuthorizationRequests always returning an empty list.
        /// </summary>
        public void AcceptAuthRequest(string contactName)
        {
        }

        public void RejectAuthRequest(string contactName)
        {
        }

        public void BlockAuthRequest(string contactName)
        {
        }

        public string AddParticipantsToConversation(List<string> participants, string conversationIdentity)
        {
            // Returns the identity it was given unchanged and ignores the participant list.
            return conversationIdentity;
        }

        public EngineOnlineStatus GetContactOnlineStatus(string skypeName)
        {
            // Reports every name as Online, including names no list contains.
            return EngineOnlineStatus.Online;
        }

        /// <summary>
        /// The device id is ignored, and no audio setting changes.
        /// </summary>
        public void SetAudioOutput(string deviceId)
        {
        }

        #endregion
    }
}
