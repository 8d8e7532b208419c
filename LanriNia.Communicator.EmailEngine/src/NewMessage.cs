/*
 * Wraps one Message being composed and raises change events so listeners can follow edits to
 * subject, body, recipients and attachments. The Subject and BodyText setters raise their events
 * only when the value actually differs. The recipient and attachment methods raise theirs on every
 * call. The template constructor copies a Message's body, date, subject, account, attachment paths
 * and recipients into a fresh Message rather than sharing the template. Read-only members such as
 * PlainBodyText and the recipient string helpers are computed from the wrapped Message on each
 * call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanriNia.Communicator.EmailEngine.MailStore;
using LanriNia.Communicator.EmailEngine.MessageFormatter;
using LanriNia.Communicator.EmailEngine.Utilities;
using LanriNia.Communicator.Utilities.DotNet;

namespace LanriNia.Communicator.EmailEngine
{
    public class NewMessage : IDisposable
    {
        private readonly List<Attachment> _attachments;
        /// <summary>
        /// Both constructors set this to -1, and it stays -1 until a caller assigns DraftsIndex.
        /// </summary>
        private int _draftsIndex;
        /// <summary>
        /// The single Message that every member reads and writes; each constructor creates its own
        /// instance.
        /// </summary>
        private Message _entityMessage;       

        public event EventHandler NewMessageSubjectChanged;
        public event EventHandler NewMessageBodyChanged;
        public event EventHandler NewMessageRecipientsChanged;
        public event EventHandler NewMessageAttachmentsChanged;

        public NewMessage()
        {
            _entityMessage = new Message();
            _attachments = new List<Attachment>();
            _draftsIndex = -1;
        }

        /// <summary>
        /// Attachments are rebuilt from each FullPath through AddAttachment, which also fires
        /// NewMessageAttachmentsChanged, though no handler can be subscribed yet during
        /// construction. Recipient types are cast to RECIPIENT_TYPE.
        /// </summary>
        public NewMessage(Message templateMessage)
        {
            _entityMessage = new Message();
            _draftsIndex = -1;
            _entityMessage.Body = templateMessage.Body;
            _entityMessage.Date = templateMessage.Date;
            _entityMessage.Subject = templateMessage.Subject;
            _entityMessage.Account = templateMessage.Account;

            // ToList takes a snapshot, so the loop enumerates a separate list rather than the
            // template's collection itself.
            foreach (var attachment in templateMessage.Attachments.ToList())
            {
                AddAttachment(attachment.FullPath);
            }

            foreach (var recipient in templateMessage.MessageRecipients)
            {
                _entityMessage.AddRecipient(recipient.Recipient.Name, recipient.Recipient.Email, (RECIPIENT_TYPE)recipient.RecipientType);
            }
        }

        /// <summary>
        /// The finalizer and Dispose share CleanUp; Dispose suppresses finalization so that, on
        /// that path, CleanUp runs only once.
        /// </summary>
        ~NewMessage()
        {
            CleanUp();
        }

        private void CleanUp()
        {
            GC.Collect();
        }

        public void Dispose()
        {
            CleanUp();
            GC.SuppressFinalize(this);
        }

        public int DraftsIndex
        {
            get
            {
                return _draftsIndex;
            }
            set
            {
                _draftsIndex = value;
            }
        }

        public MessageEncoding Encoding { get; set; }

        public string Subject
        {
            get
            {
                return _entityMessage.Subject;
            }
            set
            {
                // Assigning the same string again raises nothing, so handlers only see real edits.
                if (_entityMessage.Subject != value)
                {
                    _entityMessage.Subject = value;
                    EventHelper.Fire(NewMessageSubjectChanged, this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Unlike the Subject setter, this assigns without firing NewMessageSubjectChanged, so a
        /// default can be applied without listeners treating it as a user change.
        /// </summary>
        public void SetDefaultSubject(string subject)
        {
            _entityMessage.Subject = subject;
        }

        public string BodyText
        {
            get
            {
                return _entityMessage.Body;
            }
            set
            {
                if (_entityMessage.Body != value)
                {
                    _entityMessage.Body = value;
                    EventHelper.Fire(NewMessageBodyChanged, this, EventArgs.Empty);
                }
            }
        }

        public bool HasRecipients
        {
            get
            {
                return _entityMessage.MessageRecipients.Count > 0;
            }
        }

        public string From
        {
            get
            {
                return _entityMessage.GetSenderName();
            }
        }

        public string FromAddr
        {
            get
            {
                return _entityMessage.GetSenderEmail();
            }
        }

        public string PlainBodyText
        {
            get
            {
                // A new formatter is created on every read, so the result always reflects the
                // current body.
                var formatter = new EasyMailMessageFormatter();
                return formatter.GetPlainText(_entityMessage.Body);
            }
        }

        public int AttachmentsCount
        {
            get
            {
                return _entityMessage.Attachments.Count;
            }
        }

        public Attachment GetAttachment(int index)
        {
            // An out-of-range index returns null instead of throwing; with 3 attachments, index 3
            // or -1 gives null.
            if (index < 0 || index >= AttachmentsCount)
            {
                return null;
            }
            return _entityMessage.Attachments.ElementAt(index);
        }

        public string ReceiverAddressesToString()
        {
            return string.Join(";", _entityMessage.GetRecipientsEmails(RECIPIENT_TYPE.RT_NORMAL));
        }

        public string RecipientsToString(RECIPIENT_TYPE nType)
        {
            return string.Join(";",_entityMessage.GetRecipientsNames(nType));
        }

        public string RecipientsToString(RECIPIENT_TYPE nType, Func<string, string> friendlyNameProvider)
        {
            List<Recipient> recList = _entityMessage.GetAllRecipients(nType);
            List<string> result = new List<string>();
            string friendlyName = string.Empty;
            foreach (var recipient in recList)
            {                
                friendlyName = friendlyNameProvider.Invoke(recipient.Email);
                if (string.IsNullOrEmpty(friendlyName))
                {
                    result.Add(string.IsNullOrEmpty(recipient.Name) ? recipient.Email : recipient.Name);
                    continue;
                }
                result.Add(friendlyName);
            }            
            return string.Join(";", result);
        }

        public List<Recipient> Recipients
        {
            get
            {
                return _entityMessage.GetAllRecipients();
            }
        }

        /// <summary>
        /// This and the other recipient mutators fire NewMessageRecipientsChanged unconditionally,
        /// even when nothing changed, such as when clearing an already empty list.
        /// </summary>
        public void AddRecipient(string name, string strAddress, RECIPIENT_TYPE type)
        {
            _entityMessage.AddRecipient(name, strAddress, type);
            EventHelper.Fire(NewMessageRecipientsChanged, this, EventArgs.Empty);
        }

        public void ClearRecipients()
        {
            _entityMessage.ClearAllRecipients();
            EventHelper.Fire(NewMessageRecipientsChanged, this, EventArgs.Empty);
        }

        public void ClearRecipients(RECIPIENT_TYPE type)
        {
            _entityMessage.ClearRecipients(type);
            EventHelper.Fire(NewMessageRecipientsChanged, this, EventArgs.Empty);
        }

        public void RemoveLastRecipient(RECIPIENT_TYPE type)
        {
            _entityMessage.RemoveLastRecipient(type);
            EventHelper.Fire(NewMessageRecipientsChanged, this, EventArgs.Empty);
        }

        public void AddAttachment(string strFileName)
        {
            _entityMessage.Attachments.Add(new Attachment(strFileName));
            EventHelper.Fire(NewMessageAttachmentsChanged, this, EventArgs.Empty);
        }

        public void ClearAttachments()
        {
            _entityMessage.ClearAllAttachments();
            EventHelper.Fire(NewMessageAttachmentsChanged, this, EventArgs.Empty);
        }

        public string GetMainReceiverAddress()
        {
            // Takes the first normal recipient, or an empty string (never null) when there is
            // none.
            return _entityMessage.GetRecipientsEmails(RECIPIENT_TYPE.RT_NORMAL).FirstOrDefault() ?? string.Empty;
        }

        public string GetMainReceiverName()
        {
            return _entityMessage.GetRecipientsNames(RECIPIENT_TYPE.RT_NORMAL).FirstOrDefault() ?? string.Empty;
        }
        
        /// <summary>
        /// Returns the live wrapped instance; edits made through it bypass all four change events.
        /// </summary>
        public Message GetEntityMessage
        {
            get
            {
                return _entityMessage;
            }
        }
    }
}
