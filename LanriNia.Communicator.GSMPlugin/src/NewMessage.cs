using System;

namespace LanriNia.Communicator.GSMPlugin
{
    /// <summary>
    /// Holds information about all types of messungsformat (sms, mms, message).
    /// Has functions to write the information as text.
    /// </summary>
    internal class NewMessage : IDisposable
    {
        /// <summary>
        /// Dela to handle when the body of the message has changed.
        /// </summary>
        internal delegate void NewMessageBodyChangedEventHandler();
        /// <summary>
        /// Dela to handle when the recipients of the message have changed.
        /// </summary>
        internal delegate void NewMessageRecipientsChangedEventHandler();

        /// <summary>
        /// Event to handle when the body of the message has changed.
        /// </summary>
        internal event NewMessageBodyChangedEventHandler NewMessageBodyChanged;
        /// <summary>
        /// Event to handle when the recipients of the message have changed.
        /// </summary>
        internal event NewMessageRecipientsChangedEventHandler NewMessageRecipientsChanged;
        #region Private members
        private Recipient _receiver;   // Holds the receiver(s).
        /// <summary>
        /// Set to a fresh GUID string by the constructor, so it is never null or zero unless a
        /// caller assigns it.
        /// </summary>
        private string _draftsID;  // Holds the drafts id, zero if not a drafts message. Used to retrieve it for sending.
        private string _text;    // Holds the body text.
        #endregion

        #region Constructor/Destructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public NewMessage()
        {
            // Every new message gets its own unique drafts id, so two instances never share one.
            _draftsID = Guid.NewGuid().ToString();
            _text = string.Empty;
        }

        /// <summary>
        /// Destructor.
        /// </summary>
        ~NewMessage()
        {
            CleanUp();
        }

        /// <summary>
        /// CleanUp all resources not handled automatically.
        /// </summary>
        private void CleanUp()
        {
            // Only the recipient is dropped; the body text and drafts id stay readable after
            // disposal.
            _receiver = null;

            GC.Collect();
        }

        /// <summary>
        /// IDisposable inteface to properly release resources.
        /// </summary>
        public void Dispose()
        {
            CleanUp();
            // CleanUp has already run, so the finalizer is skipped to avoid running it a second
            // time.
            GC.SuppressFinalize(this);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the DraftsID.
        /// </summary>
        public string DraftsID
        {
            get { return _draftsID; }
            set { _draftsID = value; }
        }

        /// <summary>
        /// Gets or sets the body text.
        /// </summary>
        public string BodyText
        {
            get { return _text; }
            set
            {
                // Assigning the same text again raises no event, which keeps listeners that write
                // the text back from looping.
                if (_text != value)
                {
                    _text = value;

                    // Listeners run after the new text is stored, so they read the updated value.
                    if (NewMessageBodyChanged != null)
                    {
                        NewMessageBodyChanged();
                    }
                }
            }
        }
        #endregion

        #region Methods

        public string ReceiverAddressesToString()
        {
            return GetMainReceiverAddress();
        }

        public string RecipientsToString()
        {
            return GetMainReceiverName();
        }

        /// <summary>
        /// Only one recipient is kept; adding another replaces the current one rather than
        /// appending.
        /// </summary>
        internal void AddRecipient(string name, string strAddress)
        {
            if (_receiver == null)
            {
                _receiver = new Recipient(name, strAddress);

                if (NewMessageRecipientsChanged != null)
                {
                    NewMessageRecipientsChanged();
                }
            }
            else
            {
                // A recipient with the same number is ignored even if the name differs, so the
                // stored name stays the old one and no event is raised.
                if (_receiver.PhoneNumber != strAddress)
                {
                    _receiver = new Recipient(name, strAddress);

                    if (NewMessageRecipientsChanged != null)
                    {
                        NewMessageRecipientsChanged();
                    }
                }
            }
        }

        /// <summary>
        /// Get first recipient.
        /// </summary>
        /// <returns>The first recipient if there is one, else an empty string.</returns>
        public string GetMainReceiverAddress()
        {
            if (_receiver != null)
                return _receiver.PhoneNumber;
            return string.Empty;
        }

        /// <summary>
        /// Get first recipient or phone number.
        /// </summary>
        /// <returns>The first recipient name if there is one, else the phone number, else an empty string.</returns>
        public string GetMainReceiverName()
        {
            if (_receiver != null)
            {
                // A name of only whitespace counts as missing, so the phone number is shown
                // instead.
                if (_receiver.Name.Trim() != String.Empty)
                    return _receiver.Name;
                return _receiver.PhoneNumber;
            }
            return string.Empty;
        }
        #endregion
    }
}
