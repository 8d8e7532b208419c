/*
 * Join entity linking one Message to one Recipient under an integer RecipientType, keeping
 * foreign-key ids and navigation references consistent. Setting Message or Recipient removes the
 * link from the previous owner's collection, adds it to the new owner's collection and copies the
 * owner's Id into MailID or RecipientID. Setting an id to a value that differs from the current
 * owner's Id drops that reference, so the id and the reference do not disagree.
 */
using System;
using System.Collections.Generic;

namespace LanriNia.Communicator.EmailEngine.MailStore
{
    public class MessageRecipient : IDbEntity
    {
        #region Primitive Properties

        private long _mailID;
        public virtual long MailID
        {
            get { return _mailID; }
            set
            {
                // For example, with Message.Id 5, setting MailID to 7 first sets Message to null,
                // which removes this link from message 5's collection, and then stores 7. Setting
                // it to 5 keeps the reference.
                if (_mailID != value)
                {
                    if (Message != null && Message.Id != value)
                    {
                        Message = null;
                    }
                    _mailID = value;
                }
            }
        }

        private long _recipientID;
        public virtual long RecipientID
        {
            get { return _recipientID; }
            set
            {
                if (_recipientID != value)
                {
                    // Same rule as MailID, applied to the recipient side.
                    if (Recipient != null && Recipient.Id != value)
                    {
                        Recipient = null;
                    }
                    _recipientID = value;
                }
            }
        }
        public virtual long RecipientType
        {
            get; set;
        }
        public virtual long Id
        {
            get; set;
        }

        #endregion
        #region Navigation Properties
    
        private Recipient _recipient;
        public virtual Recipient Recipient
        {
            get { return _recipient; }
            set
            {
                // The reference guard stops recursion when the owner's collection handler sets
                // this property back to the same object.
                if (!ReferenceEquals(_recipient, value))
                {
                    var previousValue = _recipient;
                    // The field is assigned before the fixup runs. That way, when removal from the
                    // old recipient's collection triggers that collection's handler, its
                    // ReferenceEquals check sees the new value and leaves it alone.
                    _recipient = value;
                    FixupRecipient(previousValue);
                }
            }
        }

        private Message _message;
        public virtual Message Message
        {
            get { return _message; }
            set
            {
                if (!ReferenceEquals(_message, value))
                {
                    var previousValue = _message;
                    _message = value;
                    FixupMessage(previousValue);
                }
            }
        }
 
        #endregion

        #region Association Fixup
    
        /// <summary>
        /// Removes this link from the old owner and adds it to the new one only if it is absent.
        /// The add triggers Recipient's handler, which assigns the same reference and so does
        /// nothing. RecipientID is synced last; with a null new recipient, RecipientID keeps its
        /// last value.
        /// </summary>
        private void FixupRecipient(Recipient previousValue)
        {
            if (previousValue != null && previousValue.MessageRecipients.Contains(this))
            {
                previousValue.MessageRecipients.Remove(this);
            }
    
            if (Recipient != null)
            {
                if (!Recipient.MessageRecipients.Contains(this))
                {
                    Recipient.MessageRecipients.Add(this);
                }
                if (RecipientID != Recipient.Id)
                {
                    RecipientID = Recipient.Id;
                }
            }
        }
        
        /// <summary>
        /// Mirror of FixupRecipient. MailID is copied through its setter, and because the value
        /// equals Message.Id, the reference survives.
        /// </summary>
        private void FixupMessage(Message previousValue)
        {
            if (previousValue != null && previousValue.MessageRecipients.Contains(this))
            {
                previousValue.MessageRecipients.Remove(this);
            }
    
            if (Message != null)
            {
                if (!Message.MessageRecipients.Contains(this))
                {
                    Message.MessageRecipients.Add(this);
                }
                if (MailID != Message.Id)
                {
                    MailID = Message.Id;
                }
            }
        }
        #endregion
    }
}
