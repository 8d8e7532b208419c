using System;

namespace LanriNia.Communicator.SkypeContracts
{
    /// <summary>
    /// Chat messages: sending, the last received message, unread counts per conversation and the
    /// saved history.
    /// </summary>
    public interface IMessageManager
    {
        event EventHandler NewIncomingMessageReceived;
        event EventHandler MessageSending;
        event EventHandler MessageSent;

        ISkypeMessage GetPendingMessage();
        void SendMessageToOneContact(string contactSkypeName, string message);
        void ClearHistory(string contactSkypeName);
        void ClearHistoryForAllContacts();
        string GetMessageHistoryFilePath(string skypeName);
        int GetUnreadMessageCount(string skypeName);
        int GetTotalUnreadMessagesCount();
        void DeleteUnreadMessages(string skypeName);
        string GetRecentConversationLastDate(string skypeName);
        void SetHistoryPeriod(string skypeName, int period);
        int GetHistoryPeriod(string skypeName);
        void ClearChache();
    }
}
