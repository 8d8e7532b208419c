using System;
using System.Collections.Generic;

namespace LanriNia.Communicator.SkypeContracts
{
    /// <summary>
    /// The contact, recent, search and authorization-request lists, addressed by index.
    /// </summary>
    public interface IContactManager
    {
        event EventHandler ContactStateChanged;
        event EventHandler RecentListUpdated;
        event EventHandler SearchFinished;
        event EventHandler AuthListUpdated;
        event EventHandler AuthRequestReceived;
        event EventHandler RecentTopicChanged;

        void FillContactList();
        List<IContact> AllContacts { get; }
        int RecentContactsCount { get; }
        IContact GetContact(int contactIndex);
        IContact GetFoundContact(int contactIndex);
        int GetContactIndexByName(string skypeName);
        int GetRecentContactIndexByName(string skypeName);
        IContact GetRecentContact(int contactIndex);
        List<string> GetRecentConversationParticipants(int contactIndex);
        void SearchContacts(string email, string phone, string skypename, string fullname);
        void ClearFoundContacts();
        void ClearCache();
        int GetAuthRequestsCount();
        IContact GetAuthRequest(int contactIndex);
        void AcceptAuthRequest(int contactIndex);
        void RejectAuthRequest(int contactIndex);
        void BlockAuthRequest(int contactIndex);
        string CreateMultiChatWith(string contact, List<string> participants);
        int GetFoundContactsCount();
        void SendAuthRequest(string skypeName, string message);
        void BlockContact(string contactSkypeName);
        void UnblockContact(string contactSkypeName);
        void RemoveContact(string contactSkypeName);
    }
}
