using System;
using System.Collections.Generic;
using DranoVo;
using LanriNia.Communicator.SkypeContracts;
using LanriNia.Communicator.SkypeEngine.Utilities;

namespace LanriNia.Communicator.SkypeEngine.Skype
{
    /// <summary>
    /// Engine contract over the native calling and chat kit. The members below depend on IsReady
    /// and the login state, and some are tied to other calls.
    /// </summary>
    public interface ISkypeWrapper
    {
        #region Public Methods

        /// <summary>
        /// Gets list of all contacts.
        /// </summary>
        /// <returns>List of all contacts</returns>
        List<SkypeContracts.IContact> GetAllFriends();

        /// <summary>
        /// Starts a call with contact specified by name.
        /// </summary>
        /// <param name="contactSkypeName">Contact skype name.</param>
        void PlaceCall(string contactSkypeName);


        /// <summary>
        /// Sends a message to specified contact.
        /// </summary>
        /// <param name="contactSkypeName">Contact skype name</param>
        /// <param name="message">Message to be sent</param>
        void SendMessage(string contactSkypeName, string message);


        /// <summary>
        /// Gets current user online status.
        /// </summary>
        /// <returns>Online status of current user</returns>
        EngineOnlineStatus GetOnlineStatus();

        /// <summary>
        /// Gets current user mood message.
        /// </summary>
        /// <returns>Mood message of current user</returns>
        string GetCurrentUserStatusMessage();

        /// <summary>
        /// Sets current user mood message
        /// </summary>
        /// <param name="statusMessage">Mood message to be set</param>
        void SetCurrentUserStatusMessage(string statusMessage);

        /// <summary>
        /// Sets current user online status.
        /// </summary>
        /// <param name="status">
        /// Online status to be set.
        /// 1 - offline, 2 - online, 3 - away, 4 - do not disturb, 5 - invisible       
        /// </param>
        void SetOnlineStatus(int status);

        /// <summary>
        /// Indicates if the wrapper is ready and initialized.
        /// </summary>
        bool IsReady { get; }

        /// <summary>
        /// Starts the skype application.
        /// </summary>
        /// <param name="isOnCSeries">Should the runtime environment be optimized for CSeries or not</param>
        void StartSkype(bool isOnCSeries);

        /// <summary>
        /// Completion is reported through LoggedIn; IsLoggedIn reflects the result.
        /// </summary>
        void LogIn(string username, string password);

        /// <summary>
        /// Completion is reported through LoggedOut.
        /// </summary>
        void LogOut();

        /// <summary>
        /// Holds the current login state; callers use it to guard the calls that need a session.
        /// </summary>
        bool IsLoggedIn { get; }

        /// <summary>
        /// Closes the skype application.
        /// </summary>
        void StopSkype();

        /// <summary>
        /// Attaches the skype plugin to already opened skype instance.
        /// </summary>
        void AttachToSkype();

        /// <summary>
        /// Gets the contact picture and saves it as an image file.
        /// </summary>
        /// <param name="contact">The contact.</param>
        /// <param name="picturesDirectory">The pictures directory.</param>
        /// <param name="fileExtension">The file extension.</param>
        void GetContactPicture(DranoVo.IContact contact, string picturesDirectory, string fileExtension);

        /// <summary>
        /// Gets the contact picture.
        /// </summary>
        /// <param name="contactName">Name of the contact.</param>
        /// <param name="picturesDirectory">The pictures directory.</param>
        /// <param name="fileExtension">The file extension.</param>
        void GetContactPicture(string contactName, string picturesDirectory, string fileExtension);

        /// <summary>
        /// Saves the picture of the account given by userName into picturesDirectory with the given
        /// extension.
        /// </summary>
        void GetUserPicture(string userName, string picturesDirectory, string fileExtension);

        /// <summary>
        /// Gets the found contact picture.
        /// </summary>
        /// <param name="contactName">Name of the contact.</param>
        /// <param name="picturesDirectory">The pictures directory.</param>
        /// <param name="fileExtension">The file extension.</param>
        void GetFoundContactPicture(string contactName, string picturesDirectory, string fileExtension);

        /// <summary>
        /// Gets the contact representation of the current user.
        /// </summary>
        SkypeContracts.IContact GetCurrentUser();

        /// <summary>
        /// Gives the date of the latest conversation with the contact, used for sorting recent
        /// contacts.
        /// </summary>
        DateTime RecentConversationLastDate(string contactName);

        #endregion

        #region Events

        /// <summary>
        /// Raised for the signed-in user's own status; contact statuses use ContactStatusChanged.
        /// </summary>
        event EventHandler OnlineStatusChanged;
        /// <summary>
        /// Raised when the signed-in user's mood text changes.
        /// </summary>
        event EventHandler UserMoodMessageChanged;
        /// <summary>
        /// LoggedIn and LoggedOut pair with LogIn and LogOut.
        /// </summary>
        event EventHandler LoggedIn;
        event EventHandler LoggedOut;
        /// <summary>
        /// Raised after SearchContacts completes; read the results with GetFoundContacts.
        /// </summary>
        event EventHandler SearchFinished;

        //conversation events
        event EventHandler<ParameterizedEventArgs<ISkypeCallInt>> IncomingCallReceived;
        /// <summary>
        /// The call events are raised as a call moves through its states; CallStatusChanged is
        /// raised for any state change.
        /// </summary>
        event EventHandler<ParameterizedEventArgs<ISkypeCallInt>> OutgoingCallPlaced;
        /// <summary>
        /// Raised when a call becomes active.
        /// </summary>
        event EventHandler<ParameterizedEventArgs<ISkypeCallInt>> CallInProgress;
        /// <summary>
        /// Raised when a call finishes, whether it was answered or not.
        /// </summary>
        event EventHandler<ParameterizedEventArgs<ISkypeCallInt>> CallEnded;
        /// <summary>
        /// Raised for every call state change, along with the more specific call events.
        /// </summary>
        event EventHandler<ParameterizedEventArgs<ISkypeCallInt>> CallStatusChanged;
        /// <summary>
        /// Gives the message that arrived.
        /// </summary>
        event EventHandler<ParameterizedEventArgs<ISkypeMessage>> ChatMessageReceived;
        /// <summary>
        /// MessageSending comes before the send and MessageSent after it, both carrying the same
        /// kind of message.
        /// </summary>
        event EventHandler<ParameterizedEventArgs<ISkypeMessage>> MessageSending;
        /// <summary>
        /// Raised once the message has gone out.
        /// </summary>
        event EventHandler<ParameterizedEventArgs<ISkypeMessage>> MessageSent;

        //contact events
        /// <summary>
        /// Triggered when a contact's online status changes
        /// </summary>
        event EventHandler<SkypeParameterizedEventArgs<EngineOnlineStatus>> ContactStatusChanged;

        /// <summary>
        /// Triggered when a contact's mood message changes
        /// </summary>
        event EventHandler<SkypeParameterizedEventArgs<string>> ContactMoodMessageChanged;
        /// <summary>
        /// Carries no data; call GetAuthorizationRequests to read the pending requests.
        /// </summary>
        event EventHandler AuthorizationRequestReceived;
        /// <summary>
        /// Raised when the inbox conversation list changes, so recent contacts may need to be read
        /// again.
        /// </summary>
        event EventHandler InboxConversationListChanged;
        /// <summary>
        /// Gives the native contact object rather than a contracts contact.
        /// </summary>
        event EventHandler<ParameterizedEventArgs<DranoVo.IContact>> ContactAdded;
        /// <summary>
        /// Gives only the removed contact's Skype name, since the contact object is gone.
        /// </summary>
        event EventHandler<ParameterizedEventArgs<string>> ContactRemoved;
        /// <summary>
        /// SkypeName holds the conversation id and Value holds the new topic.
        /// </summary>
        event EventHandler<SkypeParameterizedEventArgs<String>> ConversationTopicChanged;
        /// <summary>
        /// Raised once the friend list is synchronized; GetAllFriends is complete only after this.
        /// </summary>
        event EventHandler FriendListSynchronized;

        #endregion

        #region Additional methods

        /// <summary>
        /// Retrieves conversation history for contact. Since the first message that appears in the
        /// history list is the current one, the list is costructed in reverse order.
        /// </summary>
        /// <param name="contactName">Skype name</param>
        /// <returns> List of messages. </returns>
        List<ISkypeMessage> GetMessageHistory(string contactName);

        /// <summary>
        /// Retrieves conversation history for contact defined by skype name for the specified period
        /// </summary>
        /// <param name="contactName">Skype name</param>
        /// <param name="period">Period</param>
        /// <returns>List of messages</returns>
        List<ISkypeMessage> GetMessageHistory(string contactName, DateTime period);

        /// <summary>
        /// These calls act on the one pending call being tracked.
        /// </summary>
        void AnswerPendingCall();
        /// <summary>
        /// Ends the pending call, whether or not it was answered.
        /// </summary>
        void FinishPendingCall();
        /// <summary>
        /// Gives the length of the pending call as a number.
        /// </summary>
        long GetPendingCallDuration();

        /// <summary>
        /// Returns contacts from recent conversations.
        /// </summary>
        List<SkypeContracts.IContact> GetRecentContacts();

        /// <summary>
        /// Looks up one recent contact by Skype name.
        /// </summary>
        SkypeContracts.IContact GetRecentContactBySkypeName(string skypeName);

        /// <summary>
        /// Clears the history of a single conversation, identified by its conversation identity.
        /// </summary>
        void ClearHistory(string convIdentity);
        /// <summary>
        /// Clears the history of every contact at once.
        /// </summary>
        void ClearHistoryForAllContacts();
        /// <summary>
        /// Search is asynchronous; wait for SearchFinished before calling GetFoundContacts.
        /// </summary>
        void SearchContacts(string email, string phone, string skypename, string fullname);

        /// <summary>
        /// Returns the results of the last SearchContacts call.
        /// </summary>
        List<SkypeContracts.IContact> GetFoundContacts();

        /// <summary>
        /// Sends an authorization request, with a message, to the given Skype name.
        /// </summary>
        void SendAuthRequest(string skypeName, string message);

        /// <summary>
        /// conversationIdentity may name several participants, separated by commas (see
        /// CallParticipantsEqualityComparer).
        /// </summary>
        List<string> GetRecentParticipants(string conversationIdentity);

        /// <summary>
        /// Deletes the temporary folders used by the engine.
        /// </summary>
        void ClearTempFolders();

        /// <summary>
        /// These act on a contact given by Skype name.
        /// </summary>
        void BlockContact(string contactSkypeName);
        void UnblockContact(string contactSkypeName);
        void RemoveContact(string contactSkypeName);

        /// <summary>
        /// Returns the contacts whose authorization requests are waiting; each is then accepted,
        /// rejected or blocked.
        /// </summary>
        List<SkypeContracts.IContact> GetAuthorizationRequests();
        /// <summary>
        /// Authorizes the named contact.
        /// </summary>
        void AcceptAuthRequest(string contactName);
        /// <summary>
        /// Turns down the named contact's request.
        /// </summary>
        void RejectAuthRequest(string contactName);
        /// <summary>
        /// Turns down the request and also blocks the contact.
        /// </summary>
        void BlockAuthRequest(string contactName);

        /// <summary>
        /// Add participants to conversation (group chat)
        /// </summary>
        /// <param name="participants">List of participant names</param>
        /// <param name="conversationIdentity">Conversation identity</param>
        /// <returns>Conversation id</returns>
        string AddParticipantsToConversation(List<string> participants, string conversationIdentity);

        /// <summary>
        /// Returns the online status of one contact, mapped to EngineOnlineStatus.
        /// </summary>
        EngineOnlineStatus GetContactOnlineStatus(string skypeName);

        /// <summary>
        /// deviceId identifies the audio device to use for output.
        /// </summary>
        void SetAudioOutput(string deviceId);
        #endregion
    }
}
