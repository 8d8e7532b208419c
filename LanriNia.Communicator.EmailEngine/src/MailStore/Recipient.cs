/*
 * Stored address book entry: an email, a display name and the links tying it to messages. Its
 * MessageRecipients collection is created on first use. When that collection is a FixupCollection,
 * its CollectionChanged handler points each added link at this recipient and clears the reference
 * on removed links that still point here. Together with MessageRecipient's setters, this keeps
 * both sides of a link in step whichever side is edited.
 */
using System.Collections.Generic;

namespace LanriNia.Communicator.EmailEngine.MailStore
{
    public class Recipient : IDbEntity
    {
        #region Primitive Properties

        public virtual long Id
        {
            get;
            set;
        }
        public virtual string Email
        {
            get;
            set;
        }
        public virtual string Name
        {
            get;
            set;
        }

        #endregion
        #region Navigation Properties

        private ICollection<MessageRecipient> _messageRecipients;
        public virtual ICollection<MessageRecipient> MessageRecipients
        {
            get
            {
                // Going through the setter attaches FixupMessageRecipients to the new collection.
                return _messageRecipients ?? (MessageRecipients = new FixupCollection<MessageRecipient>());
            }
            set
            {
                if (!ReferenceEquals(_messageRecipients, value))
                {
                    // The handler moves from the old collection to the new one; a collection that
                    // is not a FixupCollection gets no handler.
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

        #endregion
        #region Association Fixup

        /// <summary>
        /// Setting item.Recipient runs MessageRecipient's fixup, which finds the item already
        /// present here and only syncs RecipientID.
        /// </summary>
        private void FixupMessageRecipients(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (MessageRecipient item in e.NewItems)
                {
                    item.Recipient = this;
                }
            }

            if (e.OldItems != null)
            {
                foreach (MessageRecipient item in e.OldItems)
                {
                    if (ReferenceEquals(item.Recipient, this))
                    {
                        item.Recipient = null;
                    }
                }
            }
        }

        #endregion

    }
}
