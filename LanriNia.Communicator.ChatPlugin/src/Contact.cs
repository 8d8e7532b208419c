/*
 * Models one chat contact: user name, display name, network, presence status, a pending-message
 * flag and its own conversation history, with defaults set in the field initializers. CompareTo
 * defines the order ContactList.Sort uses: contacts with a pending message come first, then
 * presence status by its enum order, then user name.
 */
using System;

namespace LanriNia.Communicator.ChatPlugin
{
    /// <summary>
    /// Contact. Each contact holds conversation history with himself.
    /// </summary>
    public class Contact : IComparable
    {
        #region Public Members


        /// <summary>
        /// No initializer, so DisplayName is null until set, unlike UserName which starts empty.
        /// </summary>
        public string DisplayName
        {
            get
            {
                return _displayName;
            }
            set
            {
                _displayName = value;
            }
        }

        /// <summary>
        /// True, if this contact has a pending message.
        /// </summary>
        public bool PendingMessage
        {
            get
            {
                return _pendingMessage;
            }
            set
            {
                _pendingMessage = value;
            }
        }

       
        /// <summary>
        /// Conversation history with this contact. 
        /// </summary>
        public TextMessageList ConversationHistory
        {
            // Read-only: the same TextMessageList instance, created with the contact, is kept for
            // its whole life; callers change its contents, not the reference.
            get
            {
                return _conversationHistory;
            }
        }

        /// <summary>
        /// Username of contact.
        /// </summary>
        public string UserName
        {
            get
            {
                return _username;
            }
            set
            {
                _username = value;
            }
        }

        /// <summary>
        /// Inst Messenger network of contact.
        /// </summary>
        public NetworkType Network
        {
            get
            {
                return _network;
            }
            set
            {
                _network = value;
            }
        }

        /// <summary>
        /// Status of contact. Online, busy or offline.
        /// </summary>
        public PresenceStatus Status
        {
            get
            {
                return _contactStatus;
            }
            set
            {
                _contactStatus = value;
            }
        }

        #endregion
        #region Non Public Members
        private string _displayName;
        private string _username = "";
        private NetworkType _network = NetworkType.Private;
        private bool _pendingMessage = false;
        private PresenceStatus _contactStatus = PresenceStatus.Offline;
        private TextMessageList _conversationHistory = new TextMessageList();
        #endregion

        #region IComparable Members

        /// <summary>
        /// Returns 0 for null or non-Contact arguments, so such objects sort as equal to any
        /// contact.
        /// </summary>
        public int CompareTo(object obj)
        {
            Contact contact = obj as Contact;
            if (contact == null)
            {
                return 0;
            }

            int ret = this.Status.CompareTo(contact.Status);
            // Negated so true sorts before false: with this contact pending and the other not,
            // true.CompareTo(false) is 1, giving -1 and placing this contact first.
            int ret2 = -this.PendingMessage.CompareTo(contact.PendingMessage);

            if (ret2 == 0)
            {
                if (ret == 0)
                {
                    // Last tie-break, using culture-sensitive string comparison; if this contact's
                    // UserName is null the call throws NullReferenceException.
                    return this.UserName.CompareTo(contact.UserName);
                }
                else
                {
                    return ret;
                }
            }
            else
            {
                return ret2;
            }
        }

        #endregion
    }
}
