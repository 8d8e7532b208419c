/*
 * Adapts one DranoVo.Skype kit object to ISkypeWrapper. Public methods forward calls, messages,
 * contact and authorization actions, presence, avatars and history to the kit, and convert the
 * kit's objects into engine contacts, messages and calls. The kit sits in a static field, so all
 * instances share it, and each constructor call replaces it. Private handlers turn kit
 * notifications into this class's events through EventHelper.Fire. CallStatusChangedHandler stores
 * the latest call conversation in PendingCallConversation, which the answer, finish and duration
 * methods then act on. Index-based walks over contact groups hold the kit's critical section and
 * release it in a finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DranoVo;
using LanriNia.Communicator.SkypeContracts;
using LanriNia.Communicator.SkypeEngine.Utilities;
using ISkypeMessage = LanriNia.Communicator.SkypeContracts.ISkypeMessage;
using IContact = LanriNia.Communicator.SkypeContracts.IContact;
using CallStatus = LanriNia.Communicator.SkypeContracts.CallStatus;

namespace LanriNia.Communicator.SkypeEngine.Skype
{
    [AccessabilityExport(typeof(ISkypeWrapper), Internal = true, Dummy = false)]
    public partial class SkypeWrapper : ISkypeWrapper
    {
        /// <summary>
        /// Upper bound on how many conversations GetRecentContacts turns into contacts, taken in
        /// the order the kit returns them.
        /// </summary>
        const int RecentContactsCount = 20;
        /// <summary>
        /// Static, so the kit object is shared by every SkypeWrapper, and the static
        /// GetConversationOnlineStatus can reach it.
        /// </summary>
        private static DranoVo.Skype _oSkypeKit;
#pragma warning disable 67
        /// <summary>
        /// Warning 67 (event never used) is suppressed around these declarations. Each event below
        /// is raised through EventHelper.Fire from a public method or a private handler in this
        /// class.
        /// </summary>
        public event EventHandler<ParameterizedEventArgs<ISkypeMessage>> MessageSending;
        public event EventHandler<ParameterizedEventArgs<ISkypeMessage>> MessageSent;
        public event EventHandler<SkypeParameterizedEventArgs<EngineOnlineStatus>> ContactStatusChanged;
        public event EventHandler<SkypeParameterizedEventArgs<string>> ContactMoodMessageChanged;
        public event EventHandler AuthorizationRequestReceived;
        public event EventHandler InboxConversationListChanged;
        public event EventHandler UserMoodMessageChanged;
        public event EventHandler LoggedIn;
        public event EventHandler LoggedOut;
        public event EventHandler SearchFinished;
        public event EventHandler OnlineStatusChanged;
        public event EventHandler<ParameterizedEventArgs<ISkypeMessage>> ChatMessageReceived;
        public event EventHandler<ParameterizedEventArgs<ISkypeCallInt>> IncomingCallReceived;
        public event EventHandler<ParameterizedEventArgs<ISkypeCallInt>> OutgoingCallPlaced;
        public event EventHandler<ParameterizedEventArgs<ISkypeCallInt>> CallInProgress;
        public event EventHandler<ParameterizedEventArgs<ISkypeCallInt>> CallEnded;
        public event EventHandler<ParameterizedEventArgs<ISkypeCallInt>> CallStatusChanged;
        public event EventHandler<ParameterizedEventArgs<DranoVo.IContact>> ContactAdded;
        public event EventHandler<ParameterizedEventArgs<string>> ContactRemoved;
        public event EventHandler<SkypeParameterizedEventArgs<string>> ConversationTopicChanged;
        public event EventHandler FriendListSynchronized;
#pragma warning restore 67

        /// <summary>
        /// Assigns the shared static kit field, so a second instance swaps out the kit the first
        /// instance was using.
        /// </summary>
        public SkypeWrapper()
        {
            // Create instance of Skype to initialize
            _oSkypeKit = new DranoVo.Skype();
        }

        /// <summary>
        /// Returns an empty list without touching the kit while IsReady is false. Otherwise it
        /// copies every non-null contact of the SKYPE_BUDDIES group under the kit lock. Any
        /// exception is swallowed, and the contacts gathered before it are returned.
        /// </summary>
        public List<IContact> GetAllFriends()
        {
            var result = new List<IContact>();
            if (!IsReady)
            {
                return result;
            }

            try
            {
                // The lock is taken before reading the count so the index loop and count refer to
                // the same group state. The finally block releases it on every path after this
                // point.
                _oSkypeKit.LockCriticalSection();

                var group = _oSkypeKit.GetContactGroup(ContactGroupType.SKYPE_BUDDIES);

                if (group != null)
                {
                    var countFriends = group.GetContactCount();
                    for (var j = 0; j < countFriends; j++)
                    {
                        var contact = group.GetContactAt(j);
                        if (contact != null)
                        {
                            result.Add(contact.ToEngineContact());
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                _oSkypeKit.UnLockCriticalSection();
            }

            return result;
        }

        /// <summary>
        /// Fires CallInProgress directly right after placing the call. This conversation is not
        /// stored as PendingCallConversation here; that happens only when CallStatusChangedHandler
        /// receives a status for it.
        /// </summary>
        public void PlaceCall(string contactSkypeName)
        {
            var conversation = _oSkypeKit.CreateChatWith(contactSkypeName);
            conversation.PlaceCall();
            var e = new ParameterizedEventArgs<ISkypeCallInt>(conversation.ToEngineCall());
            EventHelper.Fire(CallInProgress, this, e);
        }

        /// <summary>
        /// Uses CreateChatWith for the named contact each time and sends the text through that
        /// conversation. The sent event comes back through ChatMessageSent.
        /// </summary>
        public void SendMessage(string contactSkypeName, string message)
        {
            var conversation = _oSkypeKit.CreateChatWith(contactSkypeName);
            conversation.SendMessage(message);
        }

        public IContact GetCurrentUser()
        {
            return _oSkypeKit.Account.ToEngineContact();
        }

        public string GetCurrentUserStatusMessage()
        {
            return _oSkypeKit.Account.moodText;
        }

        /// <summary>
        /// Writes straight to the account's moodText. A resulting change notification surfaces as
        /// UserMoodMessageChanged through AccountMoodMessageChanged.
        /// </summary>
        public void SetCurrentUserStatusMessage(string statusMessage)
        {
            _oSkypeKit.Account.moodText = statusMessage;
        }

        /// <summary>
        /// Holds the derived call start time in whole seconds since DateTime's epoch, not a
        /// duration. Zero means no start has been accepted yet.
        /// </summary>
        private long _lastDuration;

        /// <summary>
        /// Depends on PendingCallConversation having been set by CallStatusChangedHandler.
        /// </summary>
        public long GetPendingCallDuration()
        {
            // Ticks are divided by TicksPerMillisecond and then by 1000, truncating to whole
            // seconds. For example, 25,000,000 ticks gives 2,500 ms and then 2 s.
            var now = DateTime.Now;

            // Calculate current time in seconds
            var timeInSeconds = now.Ticks / TimeSpan.TicksPerMillisecond / 1000; // current time from DateTime in sec.
            var callSeconds = PendingCallConversation.CallDuration.Ticks / TimeSpan.TicksPerMillisecond / 1000; // time in sec. since call start till now
            var offsetTillNow = timeInSeconds - callSeconds; // call start time = current time - time passed since call start

            // The call start time in seconds is derived as now minus elapsed call time. Example: now
            // 10000 s, call running 30 s, start 9970 s. It is only updated while the call has a
            // nonzero duration and either no start is stored yet or the new start is under two hours
            // (7200 s) past the previous one; otherwise the last start is kept. The value returned
            // is the time since that start, and it is 0 until the first accepted update.
            if (callSeconds != 0 && (_lastDuration == 0 || (offsetTillNow - _lastDuration) < 2 * 60 * 60))
            {
                _lastDuration = offsetTillNow;
            }

            return _lastDuration == 0 ? 0 : timeInSeconds - _lastDuration;
        }

        /// <summary>
        /// Each recent conversation becomes a SkypeContact with its Id as SkypeName, DisplayName as
        /// FullName and Topic as StatusMessage. The online status is derived from its participants
        /// by GetConversationOnlineStatus.
        /// </summary>
        public List<IContact> GetRecentContacts()
        {
            // Take top 20 recent conversations
            var conversations = _oSkypeKit.GetRecentConversations().Cast<DranoVo.AtlConversation>();

            return conversations.Take(RecentContactsCount).Select(atlConversation => new SkypeContact
            {
                SkypeName = atlConversation.Id,
                FullName = atlConversation.DisplayName,
                StatusMessage = atlConversation.Topic,
                OnlineStatus = GetConversationOnlineStatus(atlConversation.GetParticipants().Cast<string>())
            }).Cast<IContact>().ToList();
        }

        /// <summary>
        /// Builds the same contact shape as GetRecentContacts, but for a single conversation looked
        /// up by id.
        /// </summary>
        public IContact GetRecentContactBySkypeName(string skypeName)
        {
            var conversation = _oSkypeKit.GetConversationById(skypeName);

            return new SkypeContact
            {
                SkypeName = conversation.Id,
                FullName = conversation.DisplayName,
                StatusMessage = conversation.Topic,
                OnlineStatus = GetConversationOnlineStatus(conversation.GetParticipants().Cast<string>())
            };
        }

        public List<string> GetRecentParticipants(string conversationIdentity)
        {
            var conversation = _oSkypeKit.GetConversationById(conversationIdentity);
            return conversation.GetParticipants().Cast<string>().ToList();
        }

        /// <summary>
        /// Does nothing when no call has been recorded. After answering, it fires CallInProgress
        /// with the pending conversation converted to an engine call.
        /// </summary>
        public void AnswerPendingCall()
        {
            if (PendingCallConversation == null)
            {
                return;
            }

            PendingCallConversation.Answer();
            var e = new ParameterizedEventArgs<ISkypeCallInt>(PendingCallConversation.ToEngineCall());
            EventHelper.Fire(CallInProgress, this, e);
        }

        /// <summary>
        /// Ends the recorded call. The CallEnded event is raised when the kit reports the finished
        /// status through CallStatusChangedHandler, not here.
        /// </summary>
        public void FinishPendingCall()
        {
            if (PendingCallConversation == null)
            {
                return;
            }

            PendingCallConversation.Finish();
        }

        /// <summary>
        /// Last conversation accepted by CallStatusChangedHandler, including finished ones. LogOut
        /// resets it to null.
        /// </summary>
        private DranoVo.AtlConversation PendingCallConversation;

        public EngineOnlineStatus GetOnlineStatus()
        {
            return _oSkypeKit.Account.GetOnlineStatus().ToEngineOnlineStatus();
        }

        /// <summary>
        /// The integer is mapped to the kit's status type by ToKitOnlineStatus before being applied
        /// to the account.
        /// </summary>
        public void SetOnlineStatus(int status)
        {
            _oSkypeKit.Account.SetOnlineStatus(status.ToKitOnlineStatus());
        }

        public bool IsReady
        {
            get; private set;
        }

        /// <summary>
        /// The early return when IsReady is true keeps Init and Initialize from running twice. Init
        /// runs first, then the kit is initialized with the device flag.
        /// </summary>
        public void StartSkype(bool isCSeriesDevice)
        {
            if (IsReady)
            {
                return;
            }

            // Configure event handlers
            Init();

            // Initialize Skype
            _oSkypeKit.Initialize(isCSeriesDevice);
        }

        public void LogIn(string username, string password)
        {
            // Start login procedure
            _oSkypeKit.LogIn(username, password);
        }

        /// <summary>
        /// Clearing the pending call makes later AnswerPendingCall and FinishPendingCall calls
        /// return without acting.
        /// </summary>
        public void LogOut()
        {
            // Start logout procedure
            _oSkypeKit.LogOut(false);

            PendingCallConversation = null;
        }

        /// <summary>
        /// Queried from the account on every read; nothing is cached.
        /// </summary>
        public bool IsLoggedIn
        {
            get
            {
                return _oSkypeKit.Account.GetIsLoggedIn();
            }
        }

        /// <summary>
        /// Only runs CleanUp when IsReady is true, then marks the wrapper not ready so
        /// GetAllFriends returns empty lists.
        /// </summary>
        public void StopSkype()
        {
            if (!IsReady)
            {
                return;
            }

            CleanUp();
            IsReady = false;
        }

        public void AttachToSkype()
        {
            throw new InvalidOperationException("Attach to Skype operation is not supported in SkypeKit wrapper.");
        }

        #region Misc

        /// <summary>
        /// The file is named from the contact's SkypeName plus the extension. For example, "alice"
        /// and ".png" give picturesDirectory/alice.png.
        /// </summary>
        public void GetContactPicture(DranoVo.IContact contact, string picturesDirectory, string fileExtension)
        {
            var fileName = contact.SkypeName + fileExtension;

            contact.SaveAvatarPicture(Path.Combine(picturesDirectory, fileName));
        }

        /// <summary>
        /// Looks the contact up in ALL_KNOWN_CONTACTS. When either the group or the contact is
        /// missing, no file is written.
        /// </summary>
        public void GetContactPicture(string contactName, string picturesDirectory, string fileExtension)
        {
            var group = _oSkypeKit.GetContactGroup(ContactGroupType.ALL_KNOWN_CONTACTS);

            if (group != null)
            {
                var contact = group.GetContactByName(contactName);
                if (contact != null)
                {
                    var fileName = contactName + fileExtension;
                    contact.SaveAvatarPicture(Path.Combine(picturesDirectory, fileName));
                }
            }
        }

        /// <summary>
        /// The picture always comes from the signed-in account; userName only sets the file name.
        /// </summary>
        public void GetUserPicture(string userName, string picturesDirectory, string fileExtension)
        {
            var fileName = userName + fileExtension;

            _oSkypeKit.Account.SaveAvatarPicture(Path.Combine(picturesDirectory, fileName));
        }

        /// <summary>
        /// Uses the same lookup as SendAuthRequest, GetFoundContactByName, and the picture is saved
        /// under contactName plus the extension.
        /// </summary>
        public void GetFoundContactPicture(string contactName, string picturesDirectory, string fileExtension)
        {
            var contact = _oSkypeKit.GetFoundContactByName(contactName);

            var filename = contactName + fileExtension;
            contact.SaveAvatarPicture(Path.Combine(picturesDirectory, filename));
        }

        /// <summary>
        /// The whole recent message list is converted. Each message gets a SkypeContact built from
        /// its sender's name and display name.
        /// </summary>
        public List<ISkypeMessage> GetMessageHistory(string contactName)
        {
            var conversation = _oSkypeKit.CreateChatWith(contactName);
            var messages = conversation.GetRecentMessages().Cast<DranoVo.ChatMessage>();
            return messages.Select(m =>
                m.ToEngineMessage(new SkypeContact(m.SenderSkypeName, m.SenderDisplayName))).Cast<ISkypeMessage>().ToList();
        }

        /// <summary>
        /// The period is converted to milliseconds for the kit query. The results are filtered
        /// again with a strict comparison, so a message stamped exactly at period is excluded.
        /// </summary>
        public List<ISkypeMessage> GetMessageHistory(string contactName, DateTime period)
        {
            var unixPeriod = TimeConverter.DateTimeMillis(period);
            var conversation = _oSkypeKit.CreateChatWith(contactName);
            var messages = conversation.GetMessageHistory(unixPeriod).Cast<DranoVo.ChatMessage>();
            return messages.Select(m =>
                m.ToEngineMessage(new SkypeContact(m.SenderSkypeName, m.SenderDisplayName))).Cast<ISkypeMessage>().Where(m => m.Timestamp > period).ToList();
        }

        /// <summary>
        /// Both deletes are recursive and share one try block. If the first one throws, the
        /// pictures folder is not deleted.
        /// </summary>
        public void ClearTempFolders()
        {
            try
            {
                Directory.Delete(AppPaths.MessageHistoryFolder, true);
                Directory.Delete(AppPaths.PicturesFolder, true);
            }
            catch
            {
                // DO NOTHING!! Cleaning up temp folders is less important than waiting for user.
            }
        }

        /// <summary>
        /// Only contacts in SKYPE_BUDDIES are affected; an unknown name is ignored. UnblockContact
        /// and RemoveContact follow the same lookup.
        /// </summary>
        public void BlockContact(string contactSkypeName)
        {
            var contactGroup = _oSkypeKit.GetContactGroup(ContactGroupType.SKYPE_BUDDIES);

            if (contactGroup != null)
            {
                var contact = contactGroup.GetContactByName(contactSkypeName);
                if (contact != null)
                { 
                    contact.Block();
                }
            }
        }

        public void UnblockContact(string contactSkypeName)
        {
            var contactGroup = _oSkypeKit.GetContactGroup(ContactGroupType.SKYPE_BUDDIES);

            if (contactGroup != null)
            {
                var contact = contactGroup.GetContactByName(contactSkypeName);
                if (contact != null)
                {
                    contact.Unblock();
                }
            }
        }

        public void RemoveContact(string contactSkypeName)
        {
            var contactGroup = _oSkypeKit.GetContactGroup(ContactGroupType.SKYPE_BUDDIES);

            if (contactGroup != null)
            {
                var contact = contactGroup.GetContactByName(contactSkypeName);
                if (contact != null)
                {
                    contact.Remove();
                }
            }
        }

        /// <summary>
        /// Unlike GetAllFriends, this method does not check IsReady. Each waiting contact's
        /// StatusMessage is replaced by its authorization message, so callers read the request text
        /// from that field.
        /// </summary>
        public List<IContact> GetAuthorizationRequests()
        {
            var result = new List<IContact>();
            try
            {
                _oSkypeKit.LockCriticalSection();

                // Pozakování o autorizaci
                var group = _oSkypeKit.GetContactGroup(ContactGroupType.CONTACTS_WAITING_MY_AUTHORIZATION);

                if (group != null)
                {
                    var countContactsWaitingAuthorization = group.GetContactCount();

                    for (var i = 0; i < countContactsWaitingAuthorization; i++)
                    {
                        var contact = group.GetContactAt(i);
                        if (contact != null)
                        {
                            var authContact = contact.ToEngineContact();
                            authContact.StatusMessage = contact.GetAuthorizationMessage(); // authorization message
                            result.Add(authContact);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                _oSkypeKit.UnLockCriticalSection();
            }

            return result;
        }

        /// <summary>
        /// Accept, reject and block each run PerformAuthAction with a different contact action.
        /// </summary>
        public void AcceptAuthRequest(string contactName)
        {
            PerformAuthAction(contactName, c => c.Authorize());
        }

        public void RejectAuthRequest(string contactName)
        {
            PerformAuthAction(contactName, c => c.Remove());
        }

        public void BlockAuthRequest(string contactName)
        {
            PerformAuthAction(contactName, c => c.Block());
        }

        /// <summary>
        /// Walks the waiting-authorization group under the kit lock and applies the action to each
        /// entry whose SkypeName matches. The loop does not stop at the first match. Exceptions are
        /// swallowed, and the lock is released in finally.
        /// </summary>
        private void PerformAuthAction(string contactName, Action<DranoVo.Contact> authAction)
        {
            try
            {
                _oSkypeKit.LockCriticalSection();

                // Pozakování o autorizaci
                var group = _oSkypeKit.GetContactGroup(ContactGroupType.CONTACTS_WAITING_MY_AUTHORIZATION);

                if (group != null)
                {
                    var countContactsWaitingAuthorization = group.GetContactCount();

                    for (var i = 0; i < countContactsWaitingAuthorization; i++)
                    {
                        var contact = group.GetContactAt(i);
                        if (contact != null && contact.SkypeName == contactName)
                        {
                            authAction(contact);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                _oSkypeKit.UnLockCriticalSection();
            }
        }

        /// <summary>
        /// Returns the kit's LastActiveTimestamp for the conversation found by id.
        /// </summary>
        public DateTime RecentConversationLastDate(string skypeName)
        {
            var conversation = _oSkypeKit.GetConversationById(skypeName);

            return conversation.LastActiveTimestamp;
        }

        #endregion Misc

        #region Event Handlers

        /// <summary>
        /// Replies in the given conversation with the CallRejectionMessage text from the resources.
        /// </summary>
        private void SecondCallRejectedHandler(DranoVo.AtlConversation conversation)
        {
            conversation.SendMessage(Properties.Resources.CallRejectionMessage);
        }

        private void AccountLoggedIn()
        {
            EventHelper.Fire(LoggedIn, this, EventArgs.Empty);
        }

        private void AccountLoggedOut()
        {
            EventHelper.Fire(LoggedOut, this, EventArgs.Empty);
        }

        /// <summary>
        /// The new text is not passed on; subscribers read it through GetCurrentUserStatusMessage.
        /// </summary>
        private void AccountMoodMessageChanged(string moodtext)
        {
            EventHelper.Fire(UserMoodMessageChanged, this, EventArgs.Empty);
        }

        /// <summary>
        /// Carries the contact's SkypeName and new mood text in SkypeParameterizedEventArgs.
        /// </summary>
        private void SkypeContactMoodMessageChanged(string skypeName, string moodText)
        {
            var e = new SkypeParameterizedEventArgs<string>(skypeName, moodText);
            EventHelper.Fire(ContactMoodMessageChanged, this, e);
        }

        private void SkypeSearchFinished()
        {
            EventHelper.Fire(SearchFinished, this, EventArgs.Empty);
        }

        /// <summary>
        /// The kit status is converted with ToEngineStatus before being passed on with the
        /// contact's name.
        /// </summary>
        private void SkypeContactOnlineStatusChanged(string skypeName, DranoVo.OnlineStatus status)
        {
            var e = new SkypeParameterizedEventArgs<EngineOnlineStatus>(skypeName, status.ToEngineStatus());
            EventHelper.Fire(ContactStatusChanged, this, e);
        }

        /// <summary>
        /// Only signals the change; GetOnlineStatus gives the current value.
        /// </summary>
        private void AccountOnlineStatusChanged(DranoVo.OnlineStatus onlineStatus)
        {
            EventHelper.Fire(OnlineStatusChanged, this, EventArgs.Empty);
        }

        /// <summary>
        /// The current user is set as sender. MessageSending and MessageSent both fire, in that
        /// order, with the same event args.
        /// </summary>
        private void ChatMessageSent(DranoVo.ChatMessage message)
        {
            var engineMessage = message.ToEngineMessage(GetCurrentUser());
            var e = new ParameterizedEventArgs<ISkypeMessage>(engineMessage);
            EventHelper.Fire(MessageSending, this, e);
            EventHelper.Fire(MessageSent, this, e); // Immediately on 'sent' also 'sending'
        }

        /// <summary>
        /// The sender is resolved by name through the kit so the message carries a full engine
        /// contact rather than only the sender's name.
        /// </summary>
        private void NewChatMessageReceived(DranoVo.ChatMessage message)
        {
            // Look for user
            var contact = _oSkypeKit.GetContactByName(message.SenderSkypeName);
            var engineMessage = message.ToEngineMessage(contact.ToEngineContact());
            var e = new ParameterizedEventArgs<ISkypeMessage>(engineMessage);

            EventHelper.Fire(ChatMessageReceived, this, e);
        }

        /// <summary>
        /// Converts the conversation first, because the drop check below compares the converted
        /// call's Id and Status.
        /// </summary>
        private void CallStatusChangedHandler(DranoVo.AtlConversation call)
        {
            var engineCall = call.ToEngineCall();
            // A finished status from a conversation other than the pending one is dropped here so
            // that a cancelled second caller does not end the current call. When no pending call
            // is recorded, a finished status is not dropped.
            if (engineCall.Status == CallStatus.CsFinished && PendingCallConversation != null && PendingCallConversation.Id != engineCall.Id)
            {
                LoginManager.Logger.Debug("Event dropped: " + engineCall.Status); // If call is from other caller and is cancelled, drop it.
                return;
            }

            // Every status that passes the check replaces the pending conversation, so a new
            // ringing call becomes the one AnswerPendingCall acts on.
            PendingCallConversation = call;

            var e = new ParameterizedEventArgs<ISkypeCallInt>(engineCall);
            // Ringing, in progress, finished and routing each fire one specific event. Other
            // statuses fire only the general event below.
            switch (engineCall.Status)
            {

                case CallStatus.CsRinging:
                    LoginManager.Logger.Debug("Event received: IncomingCallReceived");
                    EventHelper.Fire(IncomingCallReceived, this, e);
                    break;
                case CallStatus.CsInProgress:
                    LoginManager.Logger.Debug("Event received: CallInProgress");
                    EventHelper.Fire(CallInProgress, this, e);
                    break;
                case CallStatus.CsFinished:
                    LoginManager.Logger.Debug("Event received: CallEnded");
                    EventHelper.Fire(CallEnded, this, e);
                    break;
                case CallStatus.CsRouting:
                    LoginManager.Logger.Debug("Event received: OutgoingCallPlaced");
                    EventHelper.Fire(OutgoingCallPlaced, this, e);
                    break;
            }
            LoginManager.Logger.Debug("Event received: CallStatusChanged (" + engineCall.Status + ")");
            // Fired for every status that was not dropped, after any specific event.
            EventHelper.Fire(CallStatusChanged, this, e);
        }

        #endregion Event Handlers

        #region Data Conversion Helpers

        /// <summary>
        /// Conversations with more than two participants report CstatDontknow. Otherwise the first
        /// participant whose name differs from the account name is looked up among all known
        /// contacts. For example, participants "me" and "alice" give alice's status.
        /// </summary>
        static EngineOnlineStatus GetConversationOnlineStatus(IEnumerable<string> participants)
        {
            // Check if several participants are included, if so the status is irrelevant
            if (participants != null && participants.Count() > 2) return EngineOnlineStatus.CstatDontknow;

            // Otherwise it is 1-1 conversation and we need participant other than current user

            // Get account skypename
            var myName = _oSkypeKit.Account.GetAccountSkypeName();

            // Find participant other than own name
            var otherUser = participants.FirstOrDefault(p => p != myName);

            var group = _oSkypeKit.GetContactGroup(ContactGroupType.ALL_KNOWN_CONTACTS);

            if (group != null)
            {
                // Filter known users, cause API can return '' as well
                var contact = group.GetContactByName(otherUser);

                if (contact != null)
                {
                    return contact.OnlineStatus.ToEngineOnlineStatus();
                }
            }

            return EngineOnlineStatus.CstatDontknow;
        }

        /// <summary>
        /// Returns CstatDontknow when the group or the name is not found among all known contacts.
        /// </summary>
        public EngineOnlineStatus GetContactOnlineStatus(string skypeName)
        {
            var group = _oSkypeKit.GetContactGroup(ContactGroupType.ALL_KNOWN_CONTACTS);

            if (group != null)
            {
                var contact = group.GetContactByName(skypeName);

                if (contact != null)
                {
                    return contact.OnlineStatus.ToEngineOnlineStatus();
                }
            }

            return EngineOnlineStatus.CstatDontknow;
        }

        /// <summary>
        ///     Clears conversations
        /// </summary>
        public void ClearHistory(string convIdentity)
        {
            // The kit history is cleared first, then the local message history folder is deleted
            // recursively. Unlike ClearTempFolders, an exception from Directory.Delete here
            // reaches the caller.
            var conversation = _oSkypeKit.CreateChatWith(convIdentity);
            conversation.ClearHistory();
            Directory.Delete(AppPaths.MessageHistoryFolder, true);
        }

        /// <summary>
        /// Same two steps as ClearHistory, but the kit clears history for every contact.
        /// </summary>
        public void ClearHistoryForAllContacts()
        {
            _oSkypeKit.ClearAllContactsHistory();
            Directory.Delete(AppPaths.MessageHistoryFolder, true);
        }

        #endregion Data Conversion Helpers

        #region Add Contact

        /// <summary>
        /// Passes all four criteria through to the kit unchanged. SkypeSearchFinished raises
        /// SearchFinished.
        /// </summary>
        public void SearchContacts(string email, string phone, string skypename, string fullname)
        {
            _oSkypeKit.SearchContacts(email, phone, skypename, fullname);
        }

        /// <summary>
        /// Each kit search result is converted with ToEngineContact.
        /// </summary>
        public List<IContact> GetFoundContacts()
        {
            var contacts = _oSkypeKit.GetSearchResultList().Cast<DranoVo.Contact>();
            return contacts.Select(contact => contact.ToEngineContact()).Cast<IContact>().ToList();
        }

        /// <summary>
        /// Sends nothing when the name is not found among the found contacts.
        /// </summary>
        public void SendAuthRequest(string skypeName, string message)
        {
            var contact = _oSkypeKit.GetFoundContactByName(skypeName);
            if (contact != null)
            {
                contact.SendAuthRequest(message);
            }
        }

        #endregion

        #region Conversation Context Manipulation

        /// <summary>
        /// Only names not already in the conversation are joined with commas. For example, current
        /// a and b with requested b and c give "c". With nothing new, the input identity is
        /// returned without calling the kit. Otherwise the identity returned by AddParticipants is
        /// used.
        /// </summary>
        public string AddParticipantsToConversation(List<string> participants, string conversationIdentity)
        {
            var conversation = _oSkypeKit.GetConversationById(conversationIdentity);
            var currentParticipants = conversation.GetParticipants().Cast<string>().ToList();

            // Filter participants that are not included in conversation
            var participantsStr = string.Join(",", participants.Where(p => !currentParticipants.Contains(p)));
            if (string.IsNullOrEmpty(participantsStr))
            {
                return conversationIdentity;
            }

            return conversation.AddParticipants(participantsStr);
        }

        #endregion

        /// <summary>
        /// The contact name and message are not forwarded; subscribers call
        /// GetAuthorizationRequests for the list.
        /// </summary>
        private void AuthorizationRequestHandler(string contactSkypename, string authorizationMessage)
        {
            EventHelper.Fire(AuthorizationRequestReceived, this, EventArgs.Empty);
        }

        private void InboxConversationChangedHandler()
        {
            EventHelper.Fire(InboxConversationListChanged, this, EventArgs.Empty);
        }

        /// <summary>
        /// Only the SkypeName is passed on, while ContactAdded passes the kit contact object
        /// itself.
        /// </summary>
        private void ContactRemovedHandler(DranoVo.Contact contact)
        {
            var e = new ParameterizedEventArgs<string>(contact.SkypeName);
            EventHelper.Fire(ContactRemoved, this, e);
        }

        private void NewContactAddedHandler(DranoVo.Contact contact)
        {
            var e = new ParameterizedEventArgs<DranoVo.IContact>(contact);
            EventHelper.Fire(ContactAdded, this, e);
        }

        /// <summary>
        /// The conversation id goes in as the name and the new topic as the value.
        /// </summary>
        private void ConversationTopicChangedHandler(string conversationId, string newTopic)
        {
            var e = new SkypeParameterizedEventArgs<string>(conversationId, newTopic);
            EventHelper.Fire(ConversationTopicChanged, this, e);
        }

        private void FriendListSyncHandler()
        {
            EventHelper.Fire(FriendListSynchronized, this, EventArgs.Empty);
        }

        /// <summary>
        /// The device id is handed to the kit unchanged.
        /// </summary>
        public void SetAudioOutput(string deviceId)
        {
            _oSkypeKit.SetAudioOutput(deviceId);
        }
    }
}
