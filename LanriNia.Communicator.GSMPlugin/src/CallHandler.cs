using LanriNia.Communicator.GSMContracts;
using LanriNia.Communicator.GSMPlugin.Properties;
using VSCommunicatorLib;

namespace LanriNia.Communicator.GSMPlugin
{
    /// <summary>
    /// The calling side of the GSM document: the calling contact list, the chosen recipient of an
    /// outgoing call, the current call and the incoming-call popup. Dialing, answering and hanging up
    /// go to the core application.
    /// </summary>
    internal class CallHandler
    {
        internal delegate void OutgoingCallRecipientChangedEventHandler(Contact recipient);

        internal event OutgoingCallRecipientChangedEventHandler OutgoingCallRecipientChanged;

        private IGSMApplication _coreApplication;
        private DisplayDocument _displayDocument;
        private ContactsDocument _callingContactsDocument;
        private readonly CurrentCallInfo _currentCallInfo;
        private InboundCallPopupHandler _inboundCallPopupHandler;
        private Contact _outgoingCallRecipient;

        public CallHandler()
        {
            _currentCallInfo = new CurrentCallInfo(this);
        }

        public void Initialize(IGSMApplication coreApplication, DisplayDocument displayDocument, bool isTamarin)
        {
            _coreApplication = coreApplication;
            _displayDocument = displayDocument;
            _currentCallInfo.RegisterListening(_coreApplication);

            // Only contacts whose number is used for calling (or for everything) are listed.
            CallingContactsDocument.Contacts.SetApplication(_displayDocument.Application);
            _callingContactsDocument.Initialize();

            _inboundCallPopupHandler = new InboundCallPopupHandler(this, _displayDocument);
            SettingsChanged();
        }

        public void Uninitialize()
        {
            _currentCallInfo.UnregisterListners(_coreApplication);
            _inboundCallPopupHandler.Stop();
            _inboundCallPopupHandler.Unitialize();
            _callingContactsDocument.Uninitialize();
            _displayDocument = null;
        }

        /// <summary>
        /// The incoming-call popup is watched for only while telephony is enabled.
        /// </summary>
        public void SettingsChanged()
        {
            if (_inboundCallPopupHandler == null)
                return;
            if (Settings.Default.TelephonyEnabled)
                _inboundCallPopupHandler.Start();
            else
                _inboundCallPopupHandler.Stop();
        }

        internal ContactsDocument CallingContactsDocument
        {
            get
            {
                if (_callingContactsDocument == null)
                {
                    _callingContactsDocument = new ContactsDocument(PhoneNumberUsage.pnuCallingOnly);
                }
                return _callingContactsDocument;
            }
        }

        internal CurrentCallInfo CurrentCallInfo
        {
            get { return _currentCallInfo; }
        }

        internal Contact OutgoingCallRecipient
        {
            get { return _outgoingCallRecipient; }
            set
            {
                _outgoingCallRecipient = value;
                if (OutgoingCallRecipientChanged != null)
                {
                    OutgoingCallRecipientChanged(_outgoingCallRecipient);
                }
            }
        }

        internal DisplayDocument GetDisplayDocument()
        {
            return _displayDocument;
        }

        /// <summary>
        /// A ringing incoming call is answered; otherwise the outgoing call recipient, if one is
        /// set, is dialed.
        /// </summary>
        internal void DialOrAnswer()
        {
            DialerInfo info = _coreApplication.DialerInfo;
            if (info.State == DialState.Initializing && info.Direction == DialDirection.InBound)
            {
                _coreApplication.AnswerCall();
            }
            else if (_outgoingCallRecipient != null && _outgoingCallRecipient.PhoneNumber != string.Empty)
            {
                _coreApplication.Dial(_outgoingCallRecipient.PhoneNumber);
            }
        }

        internal void HangUp()
        {
            _coreApplication.HangUp();
        }
    }
}
