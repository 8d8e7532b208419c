using System.Collections.Generic;

namespace LanriNia.Communicator.Email.Engine
{
    /// <summary>
    /// Holds the contact list together with the scroll offset of the contact list buttons.
    /// </summary>
    internal class ContactsDocument
    {
        private readonly Contacts _contacts = new Contacts();
        private int _scrolloffsetContactList;
        private bool _resetScrollOffsetOnPageClose;

        internal delegate void ContactListScrolledEventHandler();

        internal event ContactListScrolledEventHandler ContactsScrolled;

        internal void Initialize()
        {
            _contacts.Initialize();
            _scrolloffsetContactList = 0;
        }

        internal void Uninitialize()
        {
            _contacts.Uninitialize();
        }

        internal Contacts Contacts
        {
            get { return _contacts; }
        }

        internal int ContactListOffset
        {
            get { return _scrolloffsetContactList; }
        }

        internal bool ResetScrollOffsetOnPageClose
        {
            set { _resetScrollOffsetOnPageClose = value; }
        }

        /// <summary>
        /// Maps a visible row to an absolute index; rows outside the list return null.
        /// </summary>
        internal Contact GetContactListEntry(int uiListIndex)
        {
            int index = uiListIndex + _scrolloffsetContactList;
            if (index < 0 || index >= _contacts.Count)
                return null;
            return _contacts[index];
        }

        internal void ScrollContactsUp(int uiListSize)
        {
            _scrolloffsetContactList -= uiListSize;
            if (_scrolloffsetContactList < 0)
                _scrolloffsetContactList = 0;
            _resetScrollOffsetOnPageClose = false;
            if (ContactsScrolled != null)
                ContactsScrolled();
        }

        internal void ScrollContactsDown(int uiListSize)
        {
            // The last page is never empty: the offset moves only while the next page starts
            // inside the list.
            if (_scrolloffsetContactList + uiListSize < _contacts.Count)
            {
                _scrolloffsetContactList += uiListSize;
                _resetScrollOffsetOnPageClose = false;
                if (ContactsScrolled != null)
                    ContactsScrolled();
            }
        }

        internal void OnPageClose()
        {
            if (_resetScrollOffsetOnPageClose)
            {
                _scrolloffsetContactList = 0;
                _resetScrollOffsetOnPageClose = false;
                if (ContactsScrolled != null)
                    ContactsScrolled();
            }
        }

        internal void AddRecipientsToMyContacts(List<EmailEngine.MailStore.Recipient> recipients)
        {
            _contacts.AddContacts(recipients);
        }
    }
}
