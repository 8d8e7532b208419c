using System;
using System.IO;
using System.Linq;
using LanriNia.Communicator.EmailEngine;
using LanriNia.Communicator.EmailEngine.MailStore;
using LanriNia.Communicator.EmailEngine.Utilities;
using Xunit;

namespace Tests.EmailEngine
{
    public class MessageRepositoryTests
    {
        /// <summary>
        /// The mail store (SQLite through Entity Framework), as a new user gets it: messages saved in
        /// one repository are read from the file by another, newest first; an address already known is
        /// stored once and takes the latest name; a deleted message is gone.
        /// </summary>
        [Fact]
        public void SavedMessagesAreReadBackNewestFirstWithTheirRecipientsSharedAndDeletedOnesAreGone()
        {
            EngineSettings.SetRootFolder(Path.Combine(Path.GetTempPath(), "Tests.EmailEngine", Guid.NewGuid().ToString("N")));
            var repository = new MessageRepository(EngineSettings.MailstoreFile);
            Assert.Equal(MailstoreState.NewlyCreated, MailstoreFactory.MailstoreState);
            var older = new Message { Subject = "Older", Body = "One", Date = new DateTime(2026, 1, 1), Type = (int)FOLDER_TYPES.FT_INBOX, IsUnread = true };
            older.AddRecipient("Bob", "bob@example.org", RECIPIENT_TYPE.RT_SENDER);
            var newer = new Message { Subject = "Newer", Body = "Two", Date = new DateTime(2026, 2, 1), Type = (int)FOLDER_TYPES.FT_INBOX, IsUnread = true };
            newer.AddRecipient("Robert", "bob@example.org", RECIPIENT_TYPE.RT_SENDER);
            repository.Save(older);
            repository.Save(newer);

            var reopened = new MessageRepository(EngineSettings.MailstoreFile);
            Assert.Equal(MailstoreState.JustOpened, MailstoreFactory.MailstoreState);
            Assert.Equal(new[] { "Newer", "Older" }, reopened.GetAll().Select(m => m.Subject).ToArray());
            Message second = reopened.GetByIndex(m => m.Type == (int)FOLDER_TYPES.FT_INBOX, 1);
            Assert.Equal("Older", second.Subject);
            Assert.Equal("Robert", second.GetSenderName());
            Assert.Equal(1, reopened.GetAll().SelectMany(m => m.MessageRecipients).Select(r => r.Recipient.Id).Distinct().Count());

            Assert.True(reopened.Delete(newer.Id));
            Assert.Equal(new[] { "Older" }, new MessageRepository(EngineSettings.MailstoreFile).GetAll().Select(m => m.Subject).ToArray());
        }
    }
}
