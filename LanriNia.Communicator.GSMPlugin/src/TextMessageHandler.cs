/*
 * Keeps the text-messaging view state for a GSM message store and connects the display with the
 * core application: the current folder, a page-based scroll offset, an absolute selected-message
 * index and the draft being composed. Initialize must run first; it subscribes to four core
 * events, prepares the contacts document that turns phone numbers into names, and creates the
 * draft and the incoming-message popup handler, which Unsubscribe and Uninitialize later release.
 * UI calls change this state and then raise parameterless events so views can read it again
 * through the properties. Core callbacks adjust the selection after store changes, show message
 * boxes with send results and raise FolderContentChanged. Composed messages reach the phone by
 * being moved to the outbox and then sent from there with SendOutbox.
 */
using System;
using VSCommunicatorLib;
using LanriNia.Communicator.GSM;
using LanriNia.Communicator.GSMContracts;
using LanriNia.Communicator.GSM.BetulaEngine;
using LanriNia.Communicator.PluginUtilities.Displays;
using LanriNia.Communicator.GSMPlugin.Properties;
using LanriNia.Communicator.Audio;
using Resources = LanriNia.Communicator.GSMPlugin.Properties.Resources;

namespace LanriNia.Communicator.GSMPlugin
{
    public class TextMessageHandler
    {
        private IGSMApplication _coreApplication;
        private DisplayDocument _displayDocument;
        /// <summary>
        /// Folder whose messages are listed; every offset and index below counts within this
        /// folder.
        /// </summary>
        private FolderType _currentFolderType;

        /// <summary>
        /// Absolute index of the first message on the visible page; it moves in whole pages, so
        /// page position p means message offset + p.
        /// </summary>
        private int _currentFolderScrollOffset;
        /// <summary>
        /// Page size from the last scroll call, kept so DeleteSelectedMessage can step back one
        /// page without the UI passing a size.
        /// </summary>
        private int _lastFolderListSize;

        /// <summary>
        /// Absolute index of the selected message in the current folder, not relative to the scroll
        /// offset; -1 means nothing is selected.
        /// </summary>
        private int _currentSelectedMessageIndex = -1;
        
        /// <summary>
        /// Draft being composed; CreateNewMessage replaces it and Uninitialize disposes it and sets
        /// it to null.
        /// </summary>
        private NewMessage _newMessage;
        private ContactsDocument _textMessagingContactsDocument;
        
        private IncomingTextMessagePopupHandler _incomingTextMessagePopupHandler;
        /// <summary>
        /// When true, SendOutbox skips the COM port and connection checks and CreateSmsMessage
        /// builds a plain SMSMessage instead of the user-originated kind.
        /// </summary>
        private bool _isTamarin;

        /// <summary>
        /// Steps the selected message's text is scrolled down; set back to 0 whenever the selection
        /// changes, is deleted or is restored.
        /// </summary>
        private int _scrollincrementsSelectedMessageText;
        /// <summary>
        /// Steps the draft's text is scrolled down; set back to 0 when a new draft is created.
        /// </summary>
        private int _scrollincrementNewMessageText;

        #region Delegates

        /// <summary>
        /// The delegates take no arguments, so handlers learn what changed by reading this class's
        /// properties after the event.
        /// </summary>
        internal delegate void NewMessageRecievedEventHandler();

        internal delegate void MessageSelectedEventHandler();

        internal delegate void FolderScrolledEventHandler();

        internal delegate void FolderSelectedEventHandler();

        internal delegate void MessageCreatedEventHandler();

        internal delegate void FolderContentChangedEventHandler();
        
        internal delegate void SelectedMessageTextScrolledEventHandler();

        internal delegate void NewMessageTextScrolledEventHandler();

        #endregion

        #region Events

        /// <summary>
        /// Every raise site checks for null first, so raising an event that has no subscribers does
        /// nothing.
        /// </summary>
        internal event NewMessageRecievedEventHandler NewMessageRecieved;
        internal event MessageSelectedEventHandler MessageSelected;
        internal event FolderScrolledEventHandler FolderScrolled;
        internal event FolderSelectedEventHandler FolderSelected;
        internal event MessageCreatedEventHandler MessageCreated;
        internal event FolderContentChangedEventHandler FolderContentChanged;
        internal event SelectedMessageTextScrolledEventHandler SelectedMessageTextScrolled;
        internal event NewMessageTextScrolledEventHandler NewMessageTextScrolled;

        #endregion

        #region Public methods

        /// <summary>
        /// Each call adds one more subscription to the four core events, so it pairs with
        /// Unsubscribe. Folder, scroll offset and selection are left as they are; only the two text
        /// scroll counters are reset.
        /// </summary>
        public void Initialize(IGSMApplication coreApplication, DisplayDocument displayDocument, bool isTamarin)
        {
            _isTamarin = isTamarin;
            _scrollincrementNewMessageText = 0;
            _scrollincrementsSelectedMessageText = 0;

            _coreApplication = coreApplication;
            _displayDocument = displayDocument;

            _coreApplication.NewMessageArrived += CoreApplicationNewMessageArrived;
            _coreApplication.SendOutboxResult += CoreApplicationSendOutboxResult;
            _coreApplication.MessageFolderChanged += CoreApplicationMessageFolderChanged;
            _coreApplication.SynchronizeResult += CoreApplicationSynchronizeResult;

            // The document may already exist if the TextMessagingContactsDocument getter ran
            // earlier; either way it is bound to the display's application and initialized on
            // every call.
            if (_textMessagingContactsDocument == null)
            {
                _textMessagingContactsDocument = new ContactsDocument(PhoneNumberUsage.ContactsPhoneNumberUsage_All);
            }
            _textMessagingContactsDocument.Contacts.SetApplication(_displayDocument.Application);
            _textMessagingContactsDocument.Initialize();

            _newMessage = new NewMessage();

            _incomingTextMessagePopupHandler = new IncomingTextMessagePopupHandler(_displayDocument);
        }

        /// <summary>
        /// Falls back to the raw phone number when no contact matches or the matching contact's
        /// Name is empty, so the result is a name only when one is stored.
        /// </summary>
        public string GetContactNameOrPhoneNumber(ISMSMessage message)
        {
            string contactNameOrPhoneNumber = message.PhoneNumber;
            Contact matchingPhoneNumberContact = 
                _textMessagingContactsDocument.Contacts.GetContactByPhoneNumber(message.PhoneNumber);
            if (_textMessagingContactsDocument.Contacts.GetContactByPhoneNumber(message.PhoneNumber) != null 
                && matchingPhoneNumberContact.Name != string.Empty)
            {
                contactNameOrPhoneNumber = matchingPhoneNumberContact.Name;
            }
            return contactNameOrPhoneNumber;
        }
  
        /// <summary>
        /// listIndex is a position on the visible page, so it is turned into an absolute index:
        /// offset 10 and listIndex 3 give message 13, accepted only if the folder holds at least 14
        /// messages. Out-of-range positions change nothing and keep the previous selection.
        /// </summary>
        public void SelectMessage(int listIndex)
        {
            if (listIndex >= 0
                && _coreApplication.MessageStore.Count(_currentFolderType) > _currentFolderScrollOffset + listIndex)
            {
                _currentSelectedMessageIndex = _currentFolderScrollOffset + listIndex;
                // Marking the message read is why FolderContentChanged is raised below as well as
                // MessageSelected, since the list has to redraw its read state.
                _coreApplication.MessageStore.GetMessageInFolderByIndex(_currentFolderType, _currentSelectedMessageIndex).IsRead = true;
                _scrollincrementsSelectedMessageText = 0;

                if (MessageSelected != null)
                {
                    MessageSelected();
                }

                if (FolderContentChanged != null)
                {
                    FolderContentChanged();
                }
            }
        }

        /// <summary>
        /// Compares in absolute terms: with offset 10 and selected index 13, only button position 3
        /// returns true.
        /// </summary>
        public bool IsSelectedFolderItemExploredFolder(int buttonListIndex)
        {
            return _currentSelectedMessageIndex == _currentFolderScrollOffset + buttonListIndex;
        }

        /// <summary>
        /// The offset and selection are reset only when the folder really changes, so choosing the
        /// shown folder again keeps its page and selection.
        /// </summary>
        public void SelectFolder(FolderType folderType)
        {
            if (_currentFolderType != folderType)
            {
                _currentFolderType = folderType;
                _currentFolderScrollOffset = 0;
                _currentSelectedMessageIndex = -1;

                if (FolderSelected != null)
                {
                    FolderSelected();
                }
            }
            // Runs for both cases: it selects the first message when nothing is selected and the
            // folder is not empty, and always raises MessageSelected.
            UpdateSelectedMEssageIndex();
        }

        /// <summary>
        /// Moves back one page only if the offset stays at zero or above: offset 10 with size 5
        /// gives 5, while offset 3 with size 5 stays 3 and raises no event. The selection is not
        /// touched.
        /// </summary>
        public void ScrollFolderUp(int uiListSize)
        {
            _lastFolderListSize = uiListSize;
            if (0 <= _currentFolderScrollOffset - uiListSize)
            {
                _currentFolderScrollOffset -= uiListSize;
                
                if (FolderScrolled != null)
                {
                    FolderScrolled();
                }
            }
        }

        /// <summary>
        /// Moves forward only if some message lies past the current page: count 12, offset 5, size
        /// 5 gives 12 &gt; 10, so the offset becomes 10 and the page shows messages 10 and 11; with
        /// count 10 nothing moves.
        /// </summary>
        public void ScrollFolderDown(int uiListSize)
        {
            _lastFolderListSize = uiListSize;
            if (_coreApplication.MessageStore.Count(_currentFolderType) > _currentFolderScrollOffset + uiListSize)
            {
                _currentFolderScrollOffset += uiListSize;
                
                if (FolderScrolled != null)
                {
                    FolderScrolled();
                }
            }
        }

        /// <summary>
        /// Returns null for page positions past the end of the folder, so the buttons after a short
        /// last page get no message.
        /// </summary>
        public ISMSMessage GetExploredFolderItemMessage(int buttonIndex)
        {
            if (_currentFolderScrollOffset + buttonIndex < _coreApplication.MessageStore.Count(_currentFolderType))
            {
                return _coreApplication.MessageStore.GetMessageInFolderByIndex(_currentFolderType, _currentFolderScrollOffset + buttonIndex);
            }
            return null;
        }

        /// <summary>
        /// Carries the draft's DraftsID, which CreateNewMessage sets from the selected draft when
        /// editing in the Drafts folder; all receivers are joined into the one PhoneNumber string.
        /// </summary>
        internal void SaveNewMessage()
        {
            SMSMessage savedMessage = new SMSMessage();
            savedMessage.ID = _newMessage.DraftsID;
            savedMessage.Text = _newMessage.BodyText;
            savedMessage.PhoneNumber = _newMessage.ReceiverAddressesToString();
            _coreApplication.MessageStore.SaveNewMessage(savedMessage);

            if (FolderContentChanged != null)
            {
                FolderContentChanged();
            }
        }

        /// <summary>
        /// Checks run in order: an empty body only shows a message box and saves nothing, a missing
        /// main receiver saves the draft first and then explains why, and only after both pass is
        /// the message queued.
        /// </summary>
        internal void MoveNewMessageToOutbox()
        {
            if (_newMessage != null)
            {
                if (_newMessage.BodyText.Equals(string.Empty))
                {
                    ShowOkMessageBox(Resources.NEW_MESSAGE_TO_OUTBOX_NO_BODY_TEXT);
                    return;
                }
                if (_newMessage.GetMainReceiverAddress().Equals(""))
                {
                    SaveNewMessage();
                    ShowOkMessageBox(Resources.NEW_MESSAGE_TO_OUTBOX_NO_RECEIVER_SET);
                    return;
                }
                // No return follows this notice, so the message is still moved to the outbox
                // without a phone; OnDeviceConnected later offers to send it.
                if (!_coreApplication.GSMDeviceConnected)
                {
                     ShowOkMessageBox(Resources.NO_PHONE_SAVE_TO_OUTBOX);
                }
                _coreApplication.MessageStore.MoveNewMessageToOutbox(CreateSmsMessage(_newMessage));
            }
        }

        /// <summary>
        /// Both branches copy the same three values from the draft; only the message type differs,
        /// and the non-Tamarin one comes from the NewUserOriginatedSMSMessage factory.
        /// </summary>
        private ISMSMessage CreateSmsMessage(NewMessage newMessage)
        {
            if (_isTamarin)
            {
                return new SMSMessage
                {
                    ID = newMessage.DraftsID,
                    PhoneNumber = newMessage.ReceiverAddressesToString(),
                    Text = newMessage.BodyText
                };
            }

            UserOriginatedSMSMessage message = UserOriginatedSMSMessage.NewUserOriginatedSMSMessage();
            message.Text = newMessage.BodyText;
            message.PhoneNumber = newMessage.ReceiverAddressesToString();
            message.ID = newMessage.DraftsID;
            return message;
        }

        /// <summary>
        /// Used by CoreApplicationNewMessageArrived to suppress the popup; the page counts as shown
        /// when the display's button type handler has either of the two button types, and as not
        /// shown when there is no handler.
        /// </summary>
        private bool IsCurrentlyOnTextMessagePage()
        {
            ButtonTypeHandler buttonTypeHandler = _displayDocument.Application.Tools.ButtonTypeHandler;
            if (buttonTypeHandler == null)
            {
                return false;
            }

            if (buttonTypeHandler.HasButtonType("{B7095808-99EF-47d6-BE56-18474CFA1FD0}")) 
            {
                return true;
            }

            if (buttonTypeHandler.HasButtonType("{9DEAB88D-515B-4e58-8410-AD65F69FF4E3}")) 
            {
                return true;
            }
            
            return false;
        }

        /// <summary>
        /// Removes exactly the four handlers Initialize adds; Uninitialize does not touch these
        /// subscriptions, so both are needed for a full shutdown.
        /// </summary>
        public void Unsubscribe()
        {
            _coreApplication.NewMessageArrived -= CoreApplicationNewMessageArrived;
            _coreApplication.SendOutboxResult -= CoreApplicationSendOutboxResult;
            _coreApplication.MessageFolderChanged -= CoreApplicationMessageFolderChanged;
            _coreApplication.SynchronizeResult -= CoreApplicationSynchronizeResult;
        }

        /// <summary>
        /// Afterwards the display document and the draft are null, so members that read them need
        /// Initialize to run again.
        /// </summary>
        public void Uninitialize()
        {
            _textMessagingContactsDocument.Uninitialize();
            _incomingTextMessagePopupHandler.Uninitialize();
            _displayDocument = null;

            _newMessage.Dispose();
            _newMessage = null;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Created on demand so callers can reach the contacts before Initialize; Initialize then
        /// reuses this same instance instead of making a second one.
        /// </summary>
        internal ContactsDocument TextMessagingContactsDocument
        {
            get
            {
                if (_textMessagingContactsDocument == null)
                {
                    _textMessagingContactsDocument = new ContactsDocument(PhoneNumberUsage.ContactsPhoneNumberUsage_All);
                }
                return _textMessagingContactsDocument;
            }
        }

        internal NewMessage CurrentNewMessage
        {
            get { return _newMessage; }
        }

        internal int SelectedFolderOffset
        {
            get { return _currentFolderScrollOffset; }
        }

        internal int SelectedFolderCount
        {
            // Read live from the store on every access, so it follows deletions and new arrivals
            // without any event.
            get { return _coreApplication.MessageStore.Count(_currentFolderType); }
        }

        /// <summary>
        /// Returns null both for no selection and for an index that is now past the end of the
        /// folder, for example after messages were removed, instead of letting the store be asked
        /// for a missing index.
        /// </summary>
        internal ISMSMessage CurrentSelectedMessage
        {
            get
            {
                if (_currentSelectedMessageIndex != -1 && _currentSelectedMessageIndex 
                    < _coreApplication.MessageStore.Count(_currentFolderType))
                {
                    return _coreApplication.MessageStore.
                        GetMessageInFolderByIndex(_currentFolderType, _currentSelectedMessageIndex);
                }
                return null;
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Counts elements equal to the value by Equals: for {true, false, true} and true the
        /// result is 2.
        /// </summary>
        private static int CountValues<T>(T[] arrayOfT, T valueOfT)
        {
            int count = 0;
            foreach (T value in arrayOfT)
            {
                if (value.Equals(valueOfT))
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// success holds one flag per message and is counted both ways; if it has no flags at all,
        /// a general delivery failure box is shown. Otherwise, for {true, false, true}, sent is 2
        /// and not sent is 1, so no success box appears and the warning reports 1 failure out of
        /// messages.Length 3.
        /// </summary>
        private void CoreApplicationSendOutboxResult(ISMSMessage[] messages, bool[] success)
        {
            int messagesSent = CountValues(success, true);
            int messagesNotSent = CountValues(success, false);
            if (messagesSent == 0 && messagesNotSent == 0)
            {
                ShowOkMessageBox(Resources.DeliveryFailedErrorMessage);
            }
            else
            {
                InformOnMessageSuccesSend(messages, messagesSent, messagesNotSent);
                InformOnMessageCantSend(messages, messagesNotSent, messagesSent);
            }

            // Raised in every case, because sending moves messages between folders whatever the
            // outcome.
            if (FolderContentChanged != null)
            {
                FolderContentChanged();
            }
        }

        /// <summary>
        /// Triggers a redraw only when the synchronisation reported at least one item.
        /// </summary>
        private void CoreApplicationSynchronizeResult(int id, int count)
        {
            if (count > 0 && FolderContentChanged != null)
            {
                FolderContentChanged();
            }
        }

        /// <summary>
        /// Only shown when the setting is on and nothing failed: a single message gets its
        /// shortened text and recipient, several get only their count. Mixed results are left to
        /// InformOnMessageCantSend.
        /// </summary>
        private void InformOnMessageSuccesSend(ISMSMessage[] messages, int messagesSent, int messagesNotSent)
        {
            if (Settings.Default.InformOnSuccesSMSSend)
            {
                if (messagesSent == 1 && messagesNotSent == 0)
                {
                    // only one message has been sent
                    string contactNameOrPhoneNumber = GetContactNameOrPhoneNumber(messages[0]);
                    string confirmationMessage = string.Format(Resources.POSITIVE_SEND_RESULT_ONE, 
                        Utils.CutToLastWordOrFirstSentence(messages[0].Text), contactNameOrPhoneNumber);
                    ShowOkMessageBox(confirmationMessage);
                } 
                else if (messagesSent > 1 && messagesNotSent == 0)
                {
                    // all messages have been sent.
                    string confirmationMessage = string.Format(Resources.POSITIVE_SEND_RESULT_MANY, messagesSent);
                    ShowOkMessageBox(confirmationMessage);
                }
            }
        }

        /// <summary>
        /// Unlike the success notice, this one ignores the setting and appears whenever something
        /// failed. Only the case where the single reported message failed names its recipient;
        /// otherwise the failed count is shown against messages.Length.
        /// </summary>
        private void InformOnMessageCantSend(ISMSMessage[] messages, int messagesNotSent, int messagesSent)
        {
            if (messagesNotSent > 0)
            {
                string warningMessage;
                if (messagesNotSent == 1 && messagesSent == 0)
                {
                    // the only message could not be sent
                    string contactNameOrPhoneNumber = GetContactNameOrPhoneNumber(messages[0]);
                    warningMessage = string.Format(Resources.NEGATIVE_SEND_RESULT_ONE, 
                        Utils.CutToLastWordOrFirstSentence(messages[0].Text), contactNameOrPhoneNumber);
                   
                } 
                else
                {
                    // some of the messages were not sent
                    warningMessage = string.Format(Resources.NEGATIVE_SEND_RESULT_MANY, 
                        messagesNotSent, messages.Length);
                }
                ShowOkMessageBox(warningMessage);
            }
        }

        /// <summary>
        /// Deletes by absolute index and then moves the selection to the previous message: index 13
        /// becomes 12, and index 0 becomes -1, which means nothing is selected.
        /// </summary>
        internal void DeleteSelectedMessage()
        {
            ISMSMessage selectedMessage = CurrentSelectedMessage;
            if (selectedMessage != null)
            {
                _coreApplication.Delete(_currentSelectedMessageIndex, _currentFolderType);

                _scrollincrementsSelectedMessageText = 0;

                _currentSelectedMessageIndex--;
                // Steps back a page when the visible page has become empty: count 11, offset 10,
                // deleting message 10 leaves count 10, so 10 >= 10 and ScrollFolderUp with a
                // remembered size of 5 sets the offset to 5.
                if (_currentFolderScrollOffset > 0 && _currentFolderScrollOffset >= 
                    _coreApplication.MessageStore.Count(_currentFolderType))
                {
                    ScrollFolderUp(_lastFolderListSize);
                }
                
                if (MessageSelected != null)
                {
                    MessageSelected();
                }
                if (FolderContentChanged != null)
                {
                    FolderContentChanged();
                }
            }
        }

        /// <summary>
        /// Works only while the Deleted folder is shown; like deletion, it moves the selection to
        /// the previous index, but it does not adjust the offset and raises FolderScrolled as well.
        /// </summary>
        internal void RestoreSelectedMessage()
        {
            ISMSMessage selectedMessage = CurrentSelectedMessage;
            if (selectedMessage != null && _currentFolderType == FolderType.Deleted)
            {
                _coreApplication.MessageStore.RestoreMessageFromDeleted(_currentSelectedMessageIndex);
                _scrollincrementsSelectedMessageText = 0;
                _currentSelectedMessageIndex--;

                if (MessageSelected != null)
                {
                    MessageSelected();
                }
                if (FolderScrolled != null)
                {
                    FolderScrolled();
                }
                if (FolderContentChanged != null)
                {
                    FolderContentChanged();
                }
            }
        }

        /// <summary>
        /// The store is emptied and the position reset only while the Deleted folder is shown, but
        /// both events are raised in every case.
        /// </summary>
        internal void ClearDeletedItems()
        {
            if(_currentFolderType == FolderType.Deleted)
            {
                _coreApplication.MessageStore.ClearDeletedItems();
                _currentSelectedMessageIndex = -1;
                _currentFolderScrollOffset = 0;
            }
            if (MessageSelected != null)
            {
                MessageSelected();
            }
            if (FolderContentChanged != null)
            {
                FolderContentChanged();
            }
        }

        /// <summary>
        /// Keeps the selection inside a folder that shrank: selected 7 with 5 messages left becomes
        /// 4, and an emptied folder gives -1, meaning nothing is selected.
        /// </summary>
        private void CoreApplicationMessageFolderChanged(FolderType folder)
        {
            if (folder == _currentFolderType && _currentSelectedMessageIndex >= SelectedFolderCount)
            {
                _currentSelectedMessageIndex = SelectedFolderCount - 1;
            }
            if (FolderContentChanged != null)
            {
                FolderContentChanged();
            }
        }

        /// <summary>
        /// While the Inbox is shown, the index is increased because new messages take index 0
        /// (GetNewestMessage reads index 0 as newest); this keeps the same message selected, and -1
        /// becomes 0, selecting the newcomer.
        /// </summary>
        private void CoreApplicationNewMessageArrived()
        {
            if (_currentFolderType == FolderType.Inbox)
            {
                _currentSelectedMessageIndex++;
            }
          
            if (Settings.Default.PlaySoundOnNewMessage)
            {
                AudioHandlerSingleton.Instance.NotificationAudio.PlayFile(Settings.Default.SoundFileOnNewMessage, false, false);    
            }
            
            // The popup needs preview turned on, the text message page not shown and the display's
            // RunView set; FolderContentChanged is then raised before NewMessageRecieved.
            if (Settings.Default.MessagePreview && !IsCurrentlyOnTextMessagePage() && _displayDocument.RunView)
            {
                _incomingTextMessagePopupHandler.OpenNewTextMessagePopup();
            }

            if (FolderContentChanged != null)
            {
                FolderContentChanged();
            }
            if (NewMessageRecieved != null)
            {
                NewMessageRecieved();
            }
        }

        #endregion

        #region Message creation methods

        /// <summary>
        /// The selection is read before the draft is replaced, and each option copies different
        /// parts: forward copies only the body, reply only the recipient, edit both, and blank
        /// neither. A recipient gets the contact's name, or an empty name when no contact matches.
        /// </summary>
        internal void CreateNewMessage(CreateNewMessageOption option)
        {
            ISMSMessage selectedMessage = CurrentSelectedMessage;
            _newMessage = new NewMessage();
            switch (option)
            {
                case CreateNewMessageOption.CreateNewMessageAsForward:
                    {
                        if (selectedMessage != null)
                        {
                            _newMessage.BodyText = selectedMessage.Text;
                        }
                    }
                    break;
                case CreateNewMessageOption.CreateNewMessageAsReply:
                    {
                        // Nothing is added when the selected message is in the Sent folder, so a
                        // reply from there starts with no recipient.
                        if (selectedMessage != null && _currentFolderType != FolderType.Sent)
                        {
                            Contact selectedContact = _textMessagingContactsDocument.Contacts.GetContactByPhoneNumber(selectedMessage.PhoneNumber);
                            if (selectedContact == null)
                            {
                                _newMessage.AddRecipient(string.Empty, selectedMessage.PhoneNumber);
                            }
                            else
                            {
                                _newMessage.AddRecipient(selectedContact.Name, selectedMessage.PhoneNumber);
                            }
                        }
                    }
                    break;
                case CreateNewMessageOption.CreateNewMessageAsEdit:
                    {
                        if (selectedMessage != null)
                        {
                            // Only drafts pass their ID on, so SaveNewMessage and CreateSmsMessage
                            // later carry the ID of the draft being edited.
                            if (_currentFolderType == FolderType.Drafts)
                            {
                                ISMSMessage selectedDraft = CurrentSelectedMessage;
                                _newMessage.DraftsID = selectedDraft.ID;
                            }
                            _newMessage.BodyText = selectedMessage.Text;
                            Contact selectedContact = _textMessagingContactsDocument.Contacts.GetContactByPhoneNumber(selectedMessage.PhoneNumber);
                            if (selectedContact == null)
                            {
                                _newMessage.AddRecipient("", selectedMessage.PhoneNumber);
                            }
                            else
                            {
                                _newMessage.AddRecipient(selectedContact.Name, selectedMessage.PhoneNumber);
                            }
                        }
                    }
                    break;
                case CreateNewMessageOption.CreateNewMessageAsBlank:
                    {
                        // No more to it
                    }
                    break;
            }

            _scrollincrementNewMessageText = 0;
            // The contacts page is told to reset its scroll offset when it closes, so picking
            // recipients for the new draft starts at the top.
            _textMessagingContactsDocument.ResetScrollOffsetOnPageClose = true;
            
            if (MessageCreated != null)
            {
                MessageCreated();
            }
        }
        #endregion

        #region Sending of messages

        internal int NewMessageTextScrollIncrements
        {
            get { return _scrollincrementNewMessageText; }
        }

        internal int SelectedMessageTextScrollIncrements
        {
            get { return _scrollincrementsSelectedMessageText; }
        }

        /// <summary>
        /// Stops at 0 and raises the event only when the value changed.
        /// </summary>
        internal void ScrollSelectedMessageTextUp()
        {
            if (_scrollincrementsSelectedMessageText > 0)
            {
                _scrollincrementsSelectedMessageText--;

                if (SelectedMessageTextScrolled != null)
                {
                    SelectedMessageTextScrolled();
                }
            }
        }

        /// <summary>
        /// No upper limit is enforced here, and the event is raised on every call.
        /// </summary>
        internal void ScrollSelectedMessageTextDown()
        {
            _scrollincrementsSelectedMessageText++;

            if (SelectedMessageTextScrolled != null)
            {
                SelectedMessageTextScrolled();
            }
        }

        /// <summary>
        /// Stops at 0 and raises the event only when the value changed.
        /// </summary>
        internal void ScrollNewMessageTextUp()
        {
            if (_scrollincrementNewMessageText > 0)
            {
                _scrollincrementNewMessageText--;

                if (NewMessageTextScrolled != null)
                {
                    NewMessageTextScrolled();
                }
            }
        }

        /// <summary>
        /// No upper limit is enforced here, and the event is raised on every call.
        /// </summary>
        internal void ScrollNewMessageTextDown()
        {
            _scrollincrementNewMessageText++;

            if (NewMessageTextScrolled != null)
            {
                NewMessageTextScrolled();
            }
        }

        /// <summary>
        /// Unless _isTamarin is set, a COM port setting of 0 or less shows a message box and a
        /// disconnected device returns silently. An empty outbox sends nothing, and an
        /// InvalidStateException from the core is swallowed, so the caller sees no error.
        /// </summary>
        internal void SendOutbox()
        {
            if (Settings.Default.ComPort <= 0 && !_isTamarin)
            {
                ShowOkMessageBox(Resources.SendingWhileNoPhoneIsSelected);
                return;
            }

            if (!_coreApplication.GSMDeviceConnected && !_isTamarin)
            {
                return;    
            }
            
            try
            {
                if (_coreApplication.MessageStore.Count(FolderType.Outbox) > 0)
                {
                    _coreApplication.SendOutbox();
                }
                
            }
            catch (InvalidStateException) { }
        }

        #endregion

        #region Miscellaneous

        /// <summary>
        /// Takes Inbox index 0 as the newest message.
        /// </summary>
        public ISMSMessage GetNewestMessage()
        {
            return _coreApplication.MessageStore.GetMessageInFolderByIndex(FolderType.Inbox, 0);
        }
        
        /// <summary>
        /// Applies the auto-delete settings first, then, if prompting is enabled, asks about each
        /// outbox message and deletes those the user answers No to. Whatever remains is sent.
        /// </summary>
        public void OnDeviceConnected()
        {
            ApplyAutoDelete();

            if (Settings.Default.PromptOutboxOnConnect)
            {
                // Runs from the last index down so that deleting index i never shifts the lower
                // indices still to be asked about: with 3 messages the order is 2, 1, 0.
                for (int i = _coreApplication.MessageStore.Count(FolderType.Outbox) - 1; i >= 0; i--)
                {
                    ISMSMessage message = _coreApplication.MessageStore.GetMessageInFolderByIndex(FolderType.Outbox, i);
                    string recipient = GetContactNameOrPhoneNumber(message);
                    string messageText = Utils.CutToLastWordOrFirstSentence(message.Text);

                    string promptText = string.Format(Resources.PromptToSendMessageFromOutbox, messageText, recipient);
                    VsMsgBoxResult result = CommunicatorMessageBox.Show(Resources.GSMPluginName, 
                        promptText, VsMsgBoxType.Yes_No, VsMsgBoxIcon.QuestionMark, VsMsgBoxDefaultButton.Button1, false);
                    if (result == VsMsgBoxResult.VsMsgBoxResultNo)
                    {
                        _coreApplication.Delete(i, FolderType.Outbox);

                        if (FolderContentChanged != null)
                        {
                            FolderContentChanged();
                        }
                    } 
                }
            }

            if(_coreApplication.MessageStore.Count(FolderType.Outbox) > 0)
            {
                // SendOutbox still applies its own port and connection checks.
                SendOutbox();
            }
        }

        /// <summary>
        /// DeletePercentage is fixed at 25 whatever the settings say; the threshold comes from the
        /// settings and is converted to double.
        /// </summary>
        private void ApplyAutoDelete()
        {
            _coreApplication.AutodeleteSettings.DeletePercentage = 25;
            _coreApplication.AutodeleteSettings.TresholdPercentage = Convert.ToDouble(Settings.Default.DeletingMessagesPercentage);

            switch ((DeletingMessages)Settings.Default.DeletingMessagesAction)
            {
                case DeletingMessages.Manually:
                {
                    _coreApplication.AutodeleteSettings.Mode = AutoDeleteMode.NoAutoDelete;
                    return;
                }

                case DeletingMessages.Percentage:
                {
                    _coreApplication.AutodeleteSettings.Mode = AutoDeleteMode.AutoDeleteOnTreshold;
                    return;
                }

                case DeletingMessages.Automaticaly:
                {
                    _coreApplication.AutodeleteSettings.Mode = AutoDeleteMode.AutoDeleteAll;
                    return;
                }

                // Any action value outside the three known ones is treated like Manually and turns
                // auto-delete off.
                default:
                {
                    _coreApplication.AutodeleteSettings.Mode = AutoDeleteMode.NoAutoDelete;
                    return;
                }
            }
        }

        /// <summary>
        /// Picks the first message only when nothing is selected and the folder has messages;
        /// MessageSelected is raised either way.
        /// </summary>
        private void UpdateSelectedMEssageIndex()
        {
            if(_coreApplication.MessageStore.Count(_currentFolderType) > 0 && _currentSelectedMessageIndex == -1)
            {
                _currentSelectedMessageIndex = 0;
            }
            if (MessageSelected != null)
            {
                MessageSelected();
            }
        }

        /// <summary>
        /// Uses the property rather than the field, so it also works before Initialize; the redraw
        /// lets lists pick up names that have changed.
        /// </summary>
        public void OnContactsChanged()
        {
            TextMessagingContactsDocument.Contacts.Invalidate();
            if (FolderContentChanged != null)
            {
                FolderContentChanged();
            }
        }

        /// <summary>
        /// Every notice in this class goes through this OK box titled with the plugin name, except
        /// the Yes/No prompt in OnDeviceConnected.
        /// </summary>
        private void ShowOkMessageBox(string messageBoxText)
        {
            CommunicatorMessageBox.Show(Resources.GSMPluginName, messageBoxText,
                VsMsgBoxType.Ok, VsMsgBoxIcon.Information, VsMsgBoxDefaultButton.Button1, false);
        }

        #endregion
    }
}
