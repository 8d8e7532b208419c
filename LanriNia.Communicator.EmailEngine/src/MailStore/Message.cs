/*
 * Holds one stored email message: its text fields, its links to recipients through
 * MessageRecipient rows, and its attachments, plus helpers that read or edit those links. The two
 * collection properties create FixupCollection instances on first use and subscribe to their
 * CollectionChanged events, so adding a link or attachment sets its Message back-reference and
 * removing one clears it. The recipient helpers filter links by comparing RecipientType with the
 * integer value of a RECIPIENT_TYPE, and AddRecipient skips an address already present for that
 * type. ClearAllAttachments also deletes the message's folder under the configured attachments
 * folder, and GetSize adds the body length to the attachment sizes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanriNia.Communicator.EmailEngine.Utilities;

namespace LanriNia.Communicator.EmailEngine.MailStore
{
    public class Message : IDbEntity
    {
        #region  Fields
        /// <summary>
        /// These fields stay null until the navigation getters first run, so code should go through
        /// the properties, which is where the fixup handlers get attached.
        /// </summary>
        private ICollection<MessageRecipient> _messageRecipients;        
        private ICollection<Attachment> _attachments;
        #endregion 

        #region Initial values

        /// <summary>
        /// Subject and body start empty rather than null, so GetSize can read Body.Length on a new
        /// message unless a caller assigns null.
        /// </summary>
        private string _subject = "";
        private string _body = "";
        /// <summary>
        /// New messages start unread.
        /// </summary>
        private bool _isUnread = true; 

        #endregion
        #region Primitive Properties
    
        public virtual long Id
        {
            get; set;
        }
        public virtual string Subject
        {
            get { return _subject; }
            set {
                    _subject = value;
            }
        }
        public virtual string Body
        {
            get { return _body; }
            set
            {
                _body = value;
            }
        }
        public virtual bool IsUnread
        {
            get { return _isUnread; }
            set
            {
                _isUnread = value;
            }
        }
        public virtual int Type
        {
            get; set;
        }
        public virtual DateTime Date
        {
            get; set;
        }
        public virtual Nullable<long> DeletedFromType
        {
            get; set;
        }
        public virtual string MsgServerID
        {
            get; set;
        }
        public virtual string Account
        {
            get; set;
        }
 
        #endregion 
        #region Navigation Properties
		 
        public virtual ICollection<MessageRecipient> MessageRecipients
        {
            get
            {
                // Assigning through the setter rather than the field is what subscribes
                // FixupMessageRecipients to the newly created collection.
                return _messageRecipients ?? (MessageRecipients = new FixupCollection<MessageRecipient>());
            }
            set
            {
                 // The reference check avoids unsubscribing and resubscribing when the same
                 // collection is assigned again.
                 if (!ReferenceEquals(_messageRecipients, value))
                 {
                     // The handler moves from the old collection to the new one. A value that is
                     // not a FixupCollection is stored but gets no handler, so later adds to it do
                     // not set back-references.
                     var previousValue = _messageRecipients as FixupCollection<MessageRecipient>;
                     if (previousValue != null)
                     {
                        previousValue.CollectionChanged -= FixupMessageRecipients;
                     }
                     _messageRecipients = value;
                     var newValue = value as FixupCollection<MessageRecipient>;
                     if (newValue != null)
                     {
                        newValue.CollectionChanged += FixupMessageRecipients;
                     }
                }
            }
        }
        public virtual ICollection<Attachment> Attachments
        {
            get
            {
                // Same lazy creation as MessageRecipients, routed through the setter so
                // FixupAttachments gets attached.
                return _attachments ?? (Attachments = new FixupCollection<Attachment>());             
            }
            set
            {
                if (!ReferenceEquals(_attachments, value))
                {
                    var previousValue = _attachments as FixupCollection<Attachment>;
                    if (previousValue != null)
                    {
                        previousValue.CollectionChanged -= FixupAttachments;
                    }
                    _attachments = value;
                    var newValue = value as FixupCollection<Attachment>;
                    if (newValue != null)
                    {
                        newValue.CollectionChanged += FixupAttachments;
                    }
                }
            }
        }

        #endregion

        #region Association Fixup
    
        /// <summary>
        /// Keeps each link's Message in step with membership in this collection. Setting
        /// item.Message runs MessageRecipient's own fixup, which finds the item already in this
        /// collection and only syncs MailID, so the two sides do not loop.
        /// </summary>
        private void FixupMessageRecipients(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (MessageRecipient item in e.NewItems)
                {
                    item.Message = this;
                }
            }

            if (e.OldItems != null)
            {
                foreach (MessageRecipient item in e.OldItems)
                {
                    // Only a link that still points here is cleared; a link already reassigned to
                    // another message keeps its new owner.
                    if (ReferenceEquals(item.Message, this))
                    {
                        item.Message = null;
                    }
                }
            }
        }
        /// <summary>
        /// Same back-reference upkeep as for recipient links, applied to attachments.
        /// </summary>
        private void FixupAttachments(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Attachment item in e.NewItems)
                {
                    item.Message = this;
                }
            }

            if (e.OldItems != null)
            {
                foreach (Attachment item in e.OldItems)
                {
                    if (ReferenceEquals(item.Message, this))
                    {
                        item.Message = null;
                    }
                }
            }
        }

        #endregion

        #region Custom Methods

        public IEnumerable<string> GetRecipientsNames(RECIPIENT_TYPE recipientType)
        {
            return MessageRecipients.Where(r => r.RecipientType == (int) recipientType).Select(r => string.IsNullOrEmpty(r.Recipient.Name) ? r.Recipient.Email : r.Recipient.Name);             
        }

        public IEnumerable<string> GetRecipientsEmails(RECIPIENT_TYPE recipientType)
        {
            return MessageRecipients.Where(r=>r.RecipientType == (int)recipientType).Select(r=>r.Recipient.Email);
        }

        /// <summary>
        /// Returns recipients of every type in collection order; a recipient linked under two types
        /// appears twice.
        /// </summary>
        public List<Recipient> GetAllRecipients()
        {
            return MessageRecipients.Select(r => r.Recipient).ToList();
        }


        public List<Recipient> GetAllRecipients(RECIPIENT_TYPE recipientType)
        {
            return MessageRecipients.
                Where(r => r.RecipientType == (int) recipientType).
                Select(r => r.Recipient).ToList();
        }

        /// <summary>
        /// The first sender link decides the result; with no sender link the empty string is
        /// returned instead of null.
        /// </summary>
        public string GetSenderName()
        {
            string name = GetRecipientsNames(RECIPIENT_TYPE.RT_SENDER).FirstOrDefault();
            return name ?? string.Empty;
        }

        public string GetSenderEmail()
        {
            string email = GetRecipientsEmails(RECIPIENT_TYPE.RT_SENDER).FirstOrDefault();
            return email ?? string.Empty;
        }

        public void AddRecipient(string name, string address, RECIPIENT_TYPE recipientType)
        {
            if (RecipientAlreadyExists(address, recipientType))
                return;

            MessageRecipients.Add(new MessageRecipient()
                                      {
                                          Recipient = new Recipient()
                                                          {
                                                              Name = name,
                                                              Email = address
                                                          },
                                          RecipientType = (int)recipientType
                                      });
        }


        public void ClearRecipients(RECIPIENT_TYPE recipientType)
        {
            // The ToList snapshot is taken before removing, so the collection is not changed while
            // the Where query is still enumerating it.
            foreach (var messageRecipient in MessageRecipients.Where(messageRecipient => messageRecipient.RecipientType == (int) recipientType).
                ToList())
            {
                MessageRecipients.Remove(messageRecipient);
            }
        }

        public void ClearAllRecipients()
        {
            MessageRecipients.Clear();
        }


        public void RemoveLastRecipient(RECIPIENT_TYPE recipientType)
        {
            // "Last" follows the collection's enumeration order.
            var messageRecipient = MessageRecipients.LastOrDefault(mr => mr.RecipientType == (int)recipientType);
            if (messageRecipient != null)
            {
                MessageRecipients.Remove(messageRecipient);
            } 
        }

        public void ClearAllAttachments()
        {
            // The folder path is the attachments folder combined with the message Id, and the
            // delete is recursive.
            Attachments.Clear();
            // Any failure while deleting the folder, such as the folder not existing, is
            // swallowed, so the file system step never throws out of this method.
            try
            {
                //remove the folder even if it is empty
                System.IO.Directory.Delete(System.IO.Path.Combine(EngineSettings.AttachmentsFolder, Id.ToString()), true);
            }
            catch { }
        }

        /// <summary>
        /// Body characters plus attachment Size values: a 120-character body with attachments of
        /// 1000 and 500 gives 1620. Body length counts characters, not encoded bytes.
        /// </summary>
        public long GetSize()
        {
            return Body.Length + Attachments.Sum(a => a.Size);
        }

        #endregion

        /// <summary>
        /// Case-insensitive email match limited to one type; AddRecipient is the only caller.
        /// </summary>
        private bool RecipientAlreadyExists(string address, RECIPIENT_TYPE recipientType)
        {
            return MessageRecipients.Any(r => string.Equals(r.Recipient.Email, address, StringComparison.OrdinalIgnoreCase)
                                              && r.RecipientType == (int)recipientType);
        }
    }
}
