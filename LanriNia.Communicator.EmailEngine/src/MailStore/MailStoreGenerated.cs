/*
 * Provides the mail store's Entity Framework ObjectContext with four entity sets for messages,
 * message recipients, recipients and attachments, plus an observable collection that rejects
 * duplicates. The static constructor registers MailstoreConfiguration before any context instance
 * exists. Each constructor then enables lazy loading, so related entities load when first
 * navigated. Each set property creates its ObjectSet on first read and reuses it for the lifetime
 * of that context.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;

namespace LanriNia.Communicator.EmailEngine.MailStore
{
    #region Contexts
    
    public class MailstoreEntities : ObjectContext
    {
        /// <summary>
        /// The "name=" form makes Entity Framework look up a connection string called
        /// MailstoreEntities in the application configuration.
        /// </summary>
        public const string ConnectionString = "name=MailstoreEntities";
        public const string ContainerName = "MailstoreEntities";
    
        #region Constructors
    
        /// <summary>
        /// Runs once, before the first context is built, because the configuration must be set
        /// before Entity Framework first uses it.
        /// </summary>
        static MailstoreEntities()
        {
            DbConfiguration.SetConfiguration(new MailstoreConfiguration());
        }

        public MailstoreEntities() : base(ConnectionString, ContainerName)
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }
    
        public MailstoreEntities(string connectionString) : base(connectionString, ContainerName)
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }
    
        public MailstoreEntities(System.Data.Entity.Core.EntityClient.EntityConnection connection) : base(connection, ContainerName)
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        #endregion
    
        #region ObjectSet Properties
    
        private ObjectSet<Message> _messages;
        public ObjectSet<Message> Messages
        {
            // The string argument must match the entity set name in the MailstoreEntities
            // container, or creating the set fails.
            get { return _messages  ?? (_messages = CreateObjectSet<Message>("Messages")); }
        }

        private ObjectSet<MessageRecipient> _messageRecipients;
        public ObjectSet<MessageRecipient> MessageRecipients
        {
            get { return _messageRecipients  ?? (_messageRecipients = CreateObjectSet<MessageRecipient>("MessageRecipients")); }
        }

        private ObjectSet<Recipient> _recipients;
        public ObjectSet<Recipient> Recipients
        {
            get { return _recipients  ?? (_recipients = CreateObjectSet<Recipient>("Recipients")); }
        }

        private ObjectSet<Attachment> _attachments;
        public ObjectSet<Attachment> Attachments
        {
            get { return _attachments  ?? (_attachments = CreateObjectSet<Attachment>("Attachments")); }
        }

        #endregion
    }

    #endregion
    
    #region Custom TypeMembers

    /// <summary>
    /// Collection that never holds duplicates. Clearing removes items one by one, so each removal
    /// raises its own change notification and fixup logic can run per item.
    /// </summary>
    public class FixupCollection<T> : ObservableCollection<T>
    {
        protected override void ClearItems()
        {
            // Iterates over a copy, because Remove changes the live collection.
            new List<T>(this).ForEach(t => Remove(t));
        }

        /// <summary>
        /// Add also routes through here, so adding an item that Contains already finds by equality
        /// does nothing. For example, adding A to [A, B] leaves the collection at two items.
        /// </summary>
        protected override void InsertItem(int index, T item)
        {
            if (!Contains(item))
            {
                base.InsertItem(index, item);
            }
        }
    }

    #endregion
}
