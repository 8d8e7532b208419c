/*
 * Wraps a stored mail Message for display and builds new outgoing messages from it. Read-only
 * properties pass through to the wrapped entity. CreateReply, CreateReplyAll, CreateForward and
 * the copy methods each build a NewMessage from that entity. The entity is fixed at construction,
 * but _folderType and _index are public fields that callers set afterwards. _folderType decides
 * whether a reply gets a recipient and subject, and _index is handed on when a draft is copied.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanriNia.Communicator.EmailEngine.MailStore;
using LanriNia.Communicator.EmailEngine.MessageFormatter;
using EntityAttachment = LanriNia.Communicator.EmailEngine.MailStore.Attachment;

namespace LanriNia.Communicator.EmailEngine
{
    public class SelectedMessage
    {
        private readonly Message _entityMessage;
        /// <summary>
        /// Position passed on as DraftsIndex by CreateCopyFromDrafts; the parameterless constructor
        /// sets -1, while the other constructor leaves it at 0.
        /// </summary>
        public int _index;
        private bool _corrupted;

        public bool Corrupted
        {
            get { return _corrupted; }
            set { _corrupted = value; }
        }

        public List<Recipient> BCCRecipients
        {
            get { return _bccList; }
        }

        private List<Recipient> _bccList = new List<Recipient>();
        /// <summary>
        /// Folder the message was opened from; CreateReply returns a blank NewMessage while this is
        /// FT_NEW, which is the value both constructors leave unless a caller changes it.
        /// </summary>
        public FOLDER_TYPES _folderType = FOLDER_TYPES.FT_NEW;

        public SelectedMessage(Message entityMessage)
        {
            _entityMessage = entityMessage;
        }

        /// <summary>
        /// Wraps a fresh empty Message, so every pass-through property reflects an unsaved blank
        /// message.
        /// </summary>
        public SelectedMessage()
        {
            _entityMessage = new Message();
            _folderType = FOLDER_TYPES.FT_NEW;
            _index = -1;
        }

        public string Subject
        {
            get { return _entityMessage.Subject; }
        }

        public string BodyText
        {
            get { return _entityMessage.Body; }
        }

        public string From
        {
            get { return _entityMessage.GetSenderName(); }
        }

        public string FromAddr
        {
            get { return _entityMessage.GetSenderEmail(); }
        }

        public string Date
        {
            // Converts the stored time to local time before formatting it with the current
            // culture's short date pattern; CreateForward places this string in the forward
            // header.
            get { return _entityMessage.Date.ToLocalTime().ToShortDateString(); }
        }

        public DateTime ReceivedDate
        {
            get { return _entityMessage.Date.ToLocalTime(); }
        }

        public bool Unread
        {
            get { return _entityMessage.IsUnread; }
        }

        public string PlainBodyText
        {
            get
            {
                // A new formatter is built on each read, so every access converts the body again.
                var formatter = new EasyMailMessageFormatter();
                return formatter.GetPlainText(_entityMessage.Body);
            }
        }

        public int MimePicturesCount
        {
            get { return 0; }
        }

        public int AttachmentsOnlyCount { get { return _entityMessage.Attachments.Count; } }

        public int AttachmentsAndMimePartPicturesCount { get { return AttachmentsOnlyCount + MimePicturesCount; } }

        public EntityAttachment GetAttachment(int index, bool includeMimePartPictures)
        {
            // Returns null instead of throwing for an index outside 0 to AttachmentsOnlyCount - 1;
            // with two attachments, index 2 or -1 yields null.
            if (index < 0 || index >= AttachmentsOnlyCount)
            {
                return null;
            }

            var entityAttachment = _entityMessage.Attachments.ElementAt(index);
            return entityAttachment;
        }

        public Message MessageObject
        {
            get { return _entityMessage; }
        }

        public int Size
        {
            get { return (int)_entityMessage.GetSize(); }
        }

        public string RecipientsToString(RECIPIENT_TYPE nType)
        {
            // Joins names with ';' and no space; when there are no recipients of that type the
            // result is an empty string.
            return String.Join(";", _entityMessage.GetRecipientsNames(nType));
        }

        public string RecipientsToString(RECIPIENT_TYPE nType, Func<string, string> friendlyNameProvider)
        {
            var recipientsEntities = _entityMessage.GetAllRecipients(nType);
            var recipientsNames = new List<string>();

            foreach (Recipient recipient in recipientsEntities)
            {
                string friendlyRecipientName = friendlyNameProvider(recipient.Email);
                if (String.IsNullOrEmpty(friendlyRecipientName))
                {
                    friendlyRecipientName = String.IsNullOrEmpty(recipient.Name) ? recipient.Email : recipient.Name;
                }

                recipientsNames.Add(friendlyRecipientName);
            }

            return String.Join(";", recipientsNames);
        }

        public string ReceiverAddressesToString()
        {
            return string.Join(";", _entityMessage.GetRecipientsEmails(RECIPIENT_TYPE.RT_NORMAL));
        }

        /// <summary>
        /// Addresses the reply to the original sender and adds the reply marker to the subject
        /// unless the subject already starts with it, ignoring case, so replying to a reply does
        /// not stack markers.
        /// </summary>
        public NewMessage CreateReply()
        {
            var newMessage = new NewMessage();

            // A message still in the new-message folder gets a blank reply with no recipient and
            // no subject.
            if (_folderType == FOLDER_TYPES.FT_NEW)
            {
                return newMessage;
            }

            newMessage.AddRecipient(From, FromAddr, RECIPIENT_TYPE.RT_NORMAL);
            if (_entityMessage.Subject.StartsWith(Resources.REPLY_SUBJECT_START, StringComparison.OrdinalIgnoreCase))
            {
                newMessage.Subject = Subject;
            }
            else
            {
                newMessage.Subject = (Resources.REPLY_SUBJECT_START) + Subject;
            }
            return newMessage;
        }

        /// <summary>
        /// Starts from CreateReply, then adds every non-BCC recipient of the original as CC, except
        /// entries whose address equals currentUserEmailAddress exactly (case-sensitive); even when
        /// CreateReply returned a blank message for FT_NEW, these CC entries are still added.
        /// </summary>
        public NewMessage CreateReplyAll(string currentUserEmailAddress)
        {
            var newMessage = CreateReply();

            foreach (var recipient in _entityMessage.MessageRecipients.Where(r => r.RecipientType != (long)RECIPIENT_TYPE.RT_BCC).ToList())
            {
                if (recipient.Recipient.Email != currentUserEmailAddress)
                {
                    newMessage.AddRecipient(recipient.Recipient.Name, recipient.Recipient.Email, RECIPIENT_TYPE.RT_CC);
                }
            }

            return newMessage;
        }

        public NewMessage CreateForward()
        {
            NewMessage newMessage = new NewMessage();

            // Attachments are carried over by their FullPath, so the forward points at the same
            // files.
            foreach (var attachment in _entityMessage.Attachments.ToList())
            {
                newMessage.AddAttachment(attachment.FullPath);
            }

            if (_entityMessage.Subject.StartsWith(Resources.FORWARD_SUBJECT_START, StringComparison.OrdinalIgnoreCase))
            {
                newMessage.Subject = _entityMessage.Subject;
            }
            else
            {
                newMessage.Subject = (Resources.FORWARD_SUBJECT_START) + _entityMessage.Subject;
            }
            // Recipients are cleared so the forward starts with none; the body is the formatted
            // header (sender, address, date, To, CC, subject), then a line break, then the
            // plain-text body.
            newMessage.ClearRecipients();
            newMessage.BodyText =
                String.Format(
                    Resources.FORWARD_BODY_HEADER,
                    From,
                    FromAddr,
                    Date,
                    RecipientsToString(RECIPIENT_TYPE.RT_NORMAL),
                    RecipientsToString(RECIPIENT_TYPE.RT_CC),
                    Subject) + Environment.NewLine +
                PlainBodyText;

            return newMessage;
        }

        public NewMessage CreateCopyFromDrafts()
        {
            // Copies _index into DraftsIndex so the copy keeps the draft's index; CreateCopy
            // leaves it unset.
            return new NewMessage(_entityMessage) { DraftsIndex = _index };
        }

        public NewMessage CreateCopy()
        {
            return new NewMessage(_entityMessage);
        }

        public void SaveMimePicture(String strFileName, int nIndex)
        {
            SaveMimePicture(strFileName, nIndex, false);
        }

        public void SaveMimePicture(String strFileName, int nIndex, bool bOverWrite)
        {
        }

        public string GetMainReceiverAddress()
        {
            // Union keeps order and drops duplicates, so the result is the first To address, else
            // the first CC, else the first BCC, or an empty string when the message has no
            // recipients.
            var mainReceiver = (_entityMessage.GetRecipientsEmails(RECIPIENT_TYPE.RT_NORMAL)
                                    .Union(_entityMessage.GetRecipientsEmails(RECIPIENT_TYPE.RT_CC))
                                    .Union(_entityMessage.GetRecipientsEmails(RECIPIENT_TYPE.RT_BCC))
                               ).FirstOrDefault();
            return mainReceiver ?? string.Empty;
        }

        public string GetMainReceiverName()
        {
            // Uses the same To, then CC, then BCC order as GetMainReceiverAddress, applied to
            // names instead of addresses.
            var mainReceiver = (_entityMessage.GetRecipientsNames(RECIPIENT_TYPE.RT_NORMAL)
                                    .Union(_entityMessage.GetRecipientsNames(RECIPIENT_TYPE.RT_CC))
                                    .Union(_entityMessage.GetRecipientsNames(RECIPIENT_TYPE.RT_BCC))
                               ).FirstOrDefault();
            return mainReceiver ?? string.Empty;
        }
    }
}
