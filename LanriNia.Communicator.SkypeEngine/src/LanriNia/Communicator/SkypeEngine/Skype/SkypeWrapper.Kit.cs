namespace LanriNia.Communicator.SkypeEngine.Skype
{
    public partial class SkypeWrapper
    {
        /// <summary>
        /// Connects the kit's events to the wrapper's handlers; the wrapper counts as ready from
        /// here on.
        /// </summary>
        private void Init()
        {
            _oSkypeKit.OnLogin += AccountLoggedIn;
            _oSkypeKit.OnLogout += AccountLoggedOut;
            _oSkypeKit.OnAccountMoodTextChanged += AccountMoodMessageChanged;
            _oSkypeKit.OnAccountOnlineStatusChanged += AccountOnlineStatusChanged;
            _oSkypeKit.OnFriendMoodTextChanged += SkypeContactMoodMessageChanged;
            _oSkypeKit.OnFriendOnlineStatusChanged += SkypeContactOnlineStatusChanged;
            _oSkypeKit.OnSearchFinished += SkypeSearchFinished;
            _oSkypeKit.OnChatMessageSent += ChatMessageSent;
            _oSkypeKit.OnChatMessageReceived += NewChatMessageReceived;
            _oSkypeKit.OnCallStatusChanged += CallStatusChangedHandler;
            _oSkypeKit.OnSecondCallRejected += SecondCallRejectedHandler;
            _oSkypeKit.OnAuthorizationRequest += AuthorizationRequestHandler;
            _oSkypeKit.OnInboxConversationListChange += InboxConversationChangedHandler;
            _oSkypeKit.OnContactRemoved += ContactRemovedHandler;
            _oSkypeKit.OnNewContactAdded += NewContactAddedHandler;
            _oSkypeKit.OnConversationTopicChanged += ConversationTopicChangedHandler;
            _oSkypeKit.OnFriendListSynchronized += FriendListSyncHandler;

            IsReady = true;
        }

        /// <summary>
        /// Disconnects the handlers that Init connected and shuts the kit down.
        /// </summary>
        private void CleanUp()
        {
            _oSkypeKit.OnLogin -= AccountLoggedIn;
            _oSkypeKit.OnLogout -= AccountLoggedOut;
            _oSkypeKit.OnAccountMoodTextChanged -= AccountMoodMessageChanged;
            _oSkypeKit.OnAccountOnlineStatusChanged -= AccountOnlineStatusChanged;
            _oSkypeKit.OnFriendMoodTextChanged -= SkypeContactMoodMessageChanged;
            _oSkypeKit.OnFriendOnlineStatusChanged -= SkypeContactOnlineStatusChanged;
            _oSkypeKit.OnSearchFinished -= SkypeSearchFinished;
            _oSkypeKit.OnChatMessageSent -= ChatMessageSent;
            _oSkypeKit.OnChatMessageReceived -= NewChatMessageReceived;
            _oSkypeKit.OnCallStatusChanged -= CallStatusChangedHandler;
            _oSkypeKit.OnSecondCallRejected -= SecondCallRejectedHandler;
            _oSkypeKit.OnAuthorizationRequest -= AuthorizationRequestHandler;
            _oSkypeKit.OnInboxConversationListChange -= InboxConversationChangedHandler;
            _oSkypeKit.OnContactRemoved -= ContactRemovedHandler;
            _oSkypeKit.OnNewContactAdded -= NewContactAddedHandler;
            _oSkypeKit.OnConversationTopicChanged -= ConversationTopicChangedHandler;
            _oSkypeKit.OnFriendListSynchronized -= FriendListSyncHandler;

            _oSkypeKit.Uninitialize();
        }
    }
}
