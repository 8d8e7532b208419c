/*
 * Folder-based SMS storage that is saved to and loaded from a folder path, with messages addressed
 * by folder and index. It moves messages into the outbox, from the outbox to sent, and from
 * deleted back out again, and raises MessageCompletelyDeleted.
 */
using System;
using System.Collections.Generic;

namespace LanriNia.Communicator.GSMContracts
{
    public interface IMessageStore
    {
        #region events

        event EventHandler<MessageStoreEventArgs> MessageCompletelyDeleted;

        #endregion

        #region methods
        
        void Save(string folderPath);
        void Load(string folderPath);
        
        void SaveNewMessage(ISMSMessage message);
        void RestoreMessageFromDeleted(int index);
        void ClearDeletedItems();
        /// <summary>
        /// Overload that takes raw body text, a receiver address string and a drafts id instead of
        /// a message object.
        /// </summary>
        void MoveNewMessageToOutbox(string bodyText, string receiverAddresses, string draftsId);
        void MoveNewMessageToOutbox(ISMSMessage message);

        int Count(FolderType folderType);
        /// <summary>
        /// Unread messages count in inbox.
        /// </summary>
        int InboxUnreadCount();
        ISMSMessage GetMessageInFolderByIndex(FolderType folder, int index);
        void AddMessageToFolder(FolderType folder, string text, string phoneNumber);
        void AddMessage(ISMSMessage message);
        List<ISMSMessage> GetMessages(FolderType folderType);
        void MoveFromOutboxToSent(ISMSMessage message);
        void Delete(int index, FolderType folder);
        
        #endregion

    }
}
