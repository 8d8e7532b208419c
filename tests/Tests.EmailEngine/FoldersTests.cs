using System;
using System.IO;
using System.Linq;
using LanriNia.Communicator.EmailEngine;
using LanriNia.Communicator.EmailEngine.MailStore;
using LanriNia.Communicator.EmailEngine.Utilities;
using Xunit;

namespace Tests.EmailEngine
{
    public class FoldersTests
    {
        /// <summary>
        /// A message restored from Deleted Items and deleted again through the same selection goes
        /// back to Deleted Items; it is not deleted for good.
        /// </summary>
        [Fact]
        public void ARestoredMessageDeletedAgainMovesToDeletedItems()
        {
            EngineSettings.SetRootFolder(Path.Combine(Path.GetTempPath(), "Tests.EmailEngine", Guid.NewGuid().ToString("N")));
            var repository = new MessageRepository(EngineSettings.MailstoreFile);
            var folders = new Folders(repository);
            folders.Initialize(repository);
            folders.AddMessageToInbox(new Message { Subject = "Hello", Body = "Hi", Date = new DateTime(2026, 1, 1) });

            SelectedMessage selection = folders.GetMessage(FOLDER_TYPES.FT_INBOX, 0);
            folders.DeleteMessage(selection);
            Assert.True(folders.RestoreDeletedItem(selection));
            folders.DeleteMessage(selection);

            Assert.Equal((int)FOLDER_TYPES.FT_DELETED, repository.GetAll().Single().Type);
            Assert.Equal(1, folders.DeletedCount);
        }
    }
}
