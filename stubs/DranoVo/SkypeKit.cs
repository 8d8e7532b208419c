// Stand-in for the calling and chat kit (DranoVo) that the Skype engine drives: the kit and its service can't be had here, so it never starts, nobody signs in and every list is empty.
using System;
using System.Collections;

namespace DranoVo
{
    /// <summary>
    /// The kit's entry object. Its runtime is not present: Initialize and LogIn start nothing, so
    /// no event is ever raised and the account stays signed out.
    /// </summary>
    public class Skype
    {
#pragma warning disable 67
        public event _ISkypeEvents_OnLoginEventHandler OnLogin;
        public event _ISkypeEvents_OnLogoutEventHandler OnLogout;
        public event _ISkypeEvents_OnAccountMoodTextChangedEventHandler OnAccountMoodTextChanged;
        public event _ISkypeEvents_OnAccountOnlineStatusChangedEventHandler OnAccountOnlineStatusChanged;
        public event _ISkypeEvents_OnAuthorizationRequestEventHandler OnAuthorizationRequest;
        public event _ISkypeEvents_OnCallStatusChangedEventHandler OnCallStatusChanged;
        public event _ISkypeEvents_OnChatMessageReceivedEventHandler OnChatMessageReceived;
        public event _ISkypeEvents_OnChatMessageSentEventHandler OnChatMessageSent;
        public event _ISkypeEvents_OnContactRemovedEventHandler OnContactRemoved;
        public event _ISkypeEvents_OnConversationTopicChangedEventHandler OnConversationTopicChanged;
        public event _ISkypeEvents_OnFriendListSynchronizedEventHandler OnFriendListSynchronized;
        public event _ISkypeEvents_OnFriendMoodTextChangedEventHandler OnFriendMoodTextChanged;
        public event _ISkypeEvents_OnFriendOnlineStatusChangedEventHandler OnFriendOnlineStatusChanged;
        public event _ISkypeEvents_OnInboxConversationListChangeEventHandler OnInboxConversationListChange;
        public event _ISkypeEvents_OnNewContactAddedEventHandler OnNewContactAdded;
        public event _ISkypeEvents_OnSearchFinishedEventHandler OnSearchFinished;
        public event _ISkypeEvents_OnSecondCallRejectedEventHandler OnSecondCallRejected;
#pragma warning restore 67

        private readonly Account _account = new Account();

        public Account Account
        {
            get { return _account; }
        }

        public void Initialize(bool isCSeriesDevice)
        {
        }

        public void Uninitialize()
        {
        }

        public void LogIn(string username, string password)
        {
        }

        public void LogOut(bool clearCredentials)
        {
        }

        public void LockCriticalSection()
        {
        }

        public void UnLockCriticalSection()
        {
        }

        public ContactGroup GetContactGroup(ContactGroupType type)
        {
            return null;
        }

        public Contact GetContactByName(string skypeName)
        {
            return null;
        }

        public Contact GetFoundContactByName(string skypeName)
        {
            return null;
        }

        public AtlConversation CreateChatWith(string identity)
        {
            return null;
        }

        public AtlConversation GetConversationById(string identity)
        {
            return null;
        }

        public IEnumerable GetRecentConversations()
        {
            return new ArrayList();
        }

        public void SearchContacts(string email, string phone, string skypeName, string fullName)
        {
        }

        public IEnumerable GetSearchResultList()
        {
            return new ArrayList();
        }

        public void ClearAllContactsHistory()
        {
        }

        public void SetAudioOutput(string deviceId)
        {
        }
    }

    /// <summary>
    /// The kit's own account; never signed in.
    /// </summary>
    public class Account
    {
        public string moodText { get; set; }

        public string GetAccountSkypeName()
        {
            return string.Empty;
        }

        public string GetAccountFullName()
        {
            return string.Empty;
        }

        public OnlineStatus GetOnlineStatus()
        {
            return OnlineStatus.OFFLINE;
        }

        public void SetOnlineStatus(OnlineStatus status)
        {
        }

        public bool GetIsLoggedIn()
        {
            return false;
        }

        public void SaveAvatarPicture(string picturePath)
        {
        }
    }

    /// <summary>
    /// A group of contacts, read by index or by name.
    /// </summary>
    public class ContactGroup
    {
        public int GetContactCount()
        {
            return 0;
        }

        public Contact GetContactAt(int index)
        {
            return null;
        }

        public Contact GetContactByName(string skypeName)
        {
            return null;
        }
    }

    /// <summary>
    /// A contact of the kit.
    /// </summary>
    public class Contact : IContact
    {
        public string DisplayName { get; set; }
        public string SkypeName { get; set; }
        public string MoodMessage { get; set; }
        public OnlineStatus OnlineStatus { get; set; }
        public string Location { get; set; }

        public void SaveAvatarPicture(string picturePath)
        {
        }

        public void SendAuthRequest(string message)
        {
        }

        public void Block()
        {
        }

        public void Unblock()
        {
        }

        public void Remove()
        {
        }

        public void Authorize()
        {
        }

        public string GetAuthorizationMessage()
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// A chat message of the kit.
    /// </summary>
    public class ChatMessage : IChatMessage
    {
        public string Body { get; set; }
        public string SenderSkypeName { get; set; }
        public string SenderDisplayName { get; set; }
        public DateTime Timestamp { get; set; }
        public string ConversationId { get; set; }
        public bool IsCallMessage { get; set; }
    }

    /// <summary>
    /// A conversation of the kit, with its call.
    /// </summary>
    public class AtlConversation
    {
        public string Id { get; set; }
        public string DisplayName { get; set; }
        public string Topic { get; set; }
        public CallStatus CallStatus { get; set; }
        public TimeSpan CallDuration { get; set; }
        public DateTime LastActiveTimestamp { get; set; }

        public IEnumerable GetParticipants()
        {
            return new ArrayList();
        }

        public IEnumerable GetRecentMessages()
        {
            return new ArrayList();
        }

        public IEnumerable GetMessageHistory(long sinceMillis)
        {
            return new ArrayList();
        }

        public string AddParticipants(string participants)
        {
            return Id;
        }

        public void PlaceCall()
        {
        }

        public void Answer()
        {
        }

        public void Finish()
        {
        }

        public void SendMessage(string message)
        {
        }

        public void ClearHistory()
        {
        }
    }
}
