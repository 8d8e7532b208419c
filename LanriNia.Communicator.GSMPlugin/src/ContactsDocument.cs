/*
 * Backs a scrollable, page-sized contact list view on top of a Contacts cache. It keeps a scroll
 * offset that maps a visible row index to a contact index. Paging moves the offset by a whole page
 * and raises ContactsScrolled. Initialize must run before use to reset the offset and set the
 * colours for a selected list item.
 */
using LanriNia.Communicator.PluginUtilities.Displays;
using VSCommunicatorLib;
using FastColorTranslator = LanriNia.Communicator.PluginUtilities.Performance.FastColorTranslator;

namespace LanriNia.Communicator.GSMPlugin
{
    internal class ContactsDocument
    {
        private readonly Contacts _contacts;
        internal delegate void ContactListScrolledEventHandler();

        internal event ContactListScrolledEventHandler ContactsScrolled;

        /// <summary>
        /// Index of the contact shown in the first visible row; kept at 0 or more by
        /// ScrollContactsUp.
        /// </summary>
        private int _scrolloffsetContactList;
        private bool _resetScrollOffsetOnPageClose;
        private ButtonAttributes _selectedContactListItemAttributes;
        
        internal ContactsDocument(PhoneNumberUsage phoneNumberUsage)
        {
            _contacts = new Contacts(phoneNumberUsage);
        }

        /// <summary>
        /// Resets scrolling to the top and marks the contact cache stale, so the next read reloads
        /// contacts.
        /// </summary>
        internal void Initialize()
        {
            _contacts.Initialize();
            _scrolloffsetContactList = 0;
            _selectedContactListItemAttributes = new ButtonAttributes();
            _selectedContactListItemAttributes.BGColor = FastColorTranslator.ToWin32(System.Drawing.Color.Green);
            _selectedContactListItemAttributes.FGColor = FastColorTranslator.ToWin32(System.Drawing.Color.WhiteSmoke);        
        }

        internal void Uninitialize()
        {
            _contacts.Uninitialize();
        }
        
        internal int ContactListOffset
        {
            get { return _scrolloffsetContactList; }
        }

        internal Contacts Contacts
        {
            get { return _contacts; }
        }

        public bool ResetScrollOffsetOnPageClose { set { this._resetScrollOffsetOnPageClose = value; } }

        /// <summary>
        /// Returns the contact at row + offset, or null when that position falls outside the list.
        /// For example, offset 10, row 3 and 12 contacts gives index 13, so the result is null.
        /// Reading Count here can reload the cache and throws when the contacts have no
        /// application.
        /// </summary>
        internal Contact GetContactListEntry(int uiListIndex)
        {
            if (uiListIndex + _scrolloffsetContactList >= _contacts.Count || uiListIndex + _scrolloffsetContactList < 0)
                return null;
            return _contacts[uiListIndex + _scrolloffsetContactList];
        }

        /// <summary>
        /// Clamps at 0, so paging up from offset 3 with a page of 5 lands on 0. The event fires
        /// even when the offset did not change.
        /// </summary>
        internal void ScrollContactsUp(int uiListSize)
        {
            _scrolloffsetContactList -= uiListSize;
            if (_scrolloffsetContactList < 0)
                _scrolloffsetContactList = 0;
            _resetScrollOffsetOnPageClose = false;
            if (ContactsScrolled != null)
                ContactsScrolled();
        }

        /// <summary>
        /// Moves only if the new first row would still exist. With 12 contacts and a page of 5, the
        /// offset goes 0, 5, 10 and then stays at 10, leaving a partial last page. No event fires
        /// when it does not move.
        /// </summary>
        internal void ScrollContactsDown(int uiListSize)
        {
            if (_scrolloffsetContactList + uiListSize < _contacts.Count)
            {
                _scrolloffsetContactList += uiListSize;
                _resetScrollOffsetOnPageClose = false;
                if (ContactsScrolled != null)
                    ContactsScrolled();
            }
        }
    }
}
