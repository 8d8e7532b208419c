/*
 * Message-specific repository over the mailstore context: it supplies the Messages set,
 * newest-first ordering and the message rules used by Save. On insert it rebinds each recipient
 * link to a stored Recipient with the same email when one exists. On update it copies selected
 * fields onto the loaded row and deletes stored links that the incoming message no longer holds.
 */
using System.Linq;

namespace LanriNia.Communicator.EmailEngine.MailStore
{
    public class MessageRepository : RepositoryBase<Message>
    {
        public MessageRepository(bool useCache = true, bool repair = false)
            : base(useCache, repair)
        {
        }

        public MessageRepository(string mailstorePath, bool useCache = true, bool repair = false)
            : base(mailstorePath, useCache, repair)
        {
        }

        protected override System.Data.Entity.Core.Objects.ObjectSet<Message> GetTable()
        {
            return context.Messages;
        }

        /// <summary>
        /// Only subject, body, date, unread flag and type are copied onto the loaded row. Stale
        /// stored links are deleted before the incoming recipient collection is assigned.
        /// </summary>
        protected override void UpdateEntry(Message dbEntity, Message entity)
        {
            if (dbEntity == null)
                return;

            dbEntity.Subject = entity.Subject;
            dbEntity.Body = entity.Body;
            dbEntity.Date = entity.Date;
            dbEntity.IsUnread = entity.IsUnread;
            dbEntity.Type = entity.Type;
            UpdateRecipientsList(entity);
            dbEntity.MessageRecipients = entity.MessageRecipients;
        }

        protected override void UpdateEntityReferences(Message entity)
        {
            // Snapshot, then clear, so the collection can be rebuilt while iterating over the
            // copy.
            var oldMessageRecipients = entity.MessageRecipients.ToList();
            entity.MessageRecipients.Clear();

            foreach (var oldMessageRecipient in oldMessageRecipients)
            {
                var messageRecipient = oldMessageRecipient;
                var existingRecipient = context.Recipients.FirstOrDefault(r => r.Email == messageRecipient.Recipient.Email);
                if (existingRecipient != null)
                {
                    existingRecipient.Name = messageRecipient.Recipient.Name;
                    entity.MessageRecipients.Add(new MessageRecipient()
                                                     {
                                                         RecipientType = messageRecipient.RecipientType,
                                                         Recipient = existingRecipient
                                                     });
                }
                else if (!entity.MessageRecipients.Any(m => m.Recipient.Email == messageRecipient.Recipient.Email))
                {
                    entity.MessageRecipients.Add(messageRecipient);
                }
            }
        }

        protected override IQueryable<Message> Order(IQueryable<Message> sequence)
        {
            // Newest first, so position 0 in GetByIndex is the latest message.
            return sequence.OrderByDescending(m => m.Date);
        }

        private void UpdateRecipientsList(Message entity)
        {
            // ToList materializes the stored links before any DeleteObject call, so the query is
            // not being enumerated while the context changes.
            var dbMessageRecipients = context.MessageRecipients.Where(mr => mr.MailID == entity.Id).ToList();
            foreach (var messageRecipient in dbMessageRecipients.Where(messageRecipient => !entity.MessageRecipients.Contains(messageRecipient)))
            {
                context.MessageRecipients.DeleteObject(messageRecipient);
            }
        }
    }
}
