using System;
using System.Collections;
using System.Collections.Generic;

namespace LanriNia.Communicator.ChatPlugin
{
    /// <summary>
    /// Represents a list of Contact objects in IM service.
    /// </summary>
    public class ContactList : IEnumerable
    {
        #region Public members
        /// <summary>
		/// True, if whole contactlist has downloaded already.
		/// </summary>
        public bool IsComplete
        {
            get { return _isComplete; }
            set { _isComplete = value; }
        }

        /// <summary>
        /// Number of Contacts in the IM profile.
        /// When the list is empty, this property equals 0.
        /// </summary>
        public int Count
        {
            get
            {
                // This is a separate counter kept alongside the list, so AddContact, RemoveContact
                // and Clear must each keep it in step with the list.
                return _count;
            }
        }

        /// <summary>
		/// Gets a Contact from ContactList with specified index.
		/// </summary>
		/// <param name="index">Zero based index of the contac in ContactList</param>
		/// <returns>The specified Contact</returns>
		public Contact this[int index]
		{
			get
			{
				// An out-of-range index returns null instead of throwing.
				if( index < 0 || index >= _contacts.Count )
					return null;

				return _contacts[index];
			}
		}
       
        /// <summary>
        /// Removes a Contact item from ContactList. 
        /// </summary>
		/// <param name="contactToRemove">Contact to be removed</param>
		/// <seealso cref="ContactList.AddContact"/>
        public void RemoveContact(Contact contactToRemove)
        {
            // Matches by user name, so this removes the first contact with the same user name, not
            // necessarily this exact object.
            int index = ListContains(contactToRemove);
            if (index != -1)
            {
                _contacts.RemoveAt(index);
                _count--;
            }
        }

        /// <summary>
        /// Gets a Contact with the specified name in the profile
        /// </summary>
        /// <param name="name">Name of the contact without network.</param>
        /// <returns>Contact with the specified name</returns>
        public Contact GetContactByName(string name)
        {
            // Returns only the first match; if two contacts share a name on different networks,
            // the later ones are never returned.
            return _contacts.Find((delegate(Contact inListContact) { return inListContact.UserName == name; }));
        }

        /// <summary>
        /// Chether the ContactList contains contact passed as the parameter
        /// </summary>
        /// <param name="contact">The Contact object to check.</param>
        public int ListContains(Contact contact)
        {
            int _index = 0;
            if (contact != null)
            {
                foreach (Contact all in _contacts)
                {
                    if (contact.UserName.Equals(all.UserName))
                        return _index;

                    _index++;
                }
            }

            return -1;
        }
		
		/// <summary>
		/// Resets splits of conversation history of every contact
		/// </summary>
        public void ResetAllSplits()
        {
            foreach (Contact all in _contacts)
                all.ConversationHistory.ResetAllSplits();
        }

        /// <summary>
        /// Adds a Contact to the ContactList.
        /// </summary>
        /// <param name="contact">The Contact object to be added to the ContactList</param>
        /// <seealso cref="ContactList.RemoveContact"/>
        public void AddContact(Contact contact)
        {
            // Duplicates are not checked, so adding the same user name twice leaves two entries.
            _count++;
            _contacts.Add(contact);
        }
        
        /// <summary>
        /// Removes all items from ContactList.
        /// </summary>
        public void Clear()
        {
            _contacts.Clear();
            _count = 0;
            // Clearing the list also marks it as not fully downloaded.
            _isComplete = false;
        }

        /// <summary>
        /// Sorts the contacts int this list by pending messages, status and user name.
        /// </summary>
        public void Sort()
        {
            // Uses Contact.CompareTo, so the order is pending messages, then status, then user
            // name.
            _contacts.Sort();
        }

        #endregion

        #region Non Public members

        List<Contact> _contacts = new List<Contact>();
        int _count = 0;
        private bool _isComplete = false;
        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return new ContactListEnumerator(this);
        }

        #endregion

        #region Enumerator

        /// <summary>
        /// Takes the length once at creation; removing contacts during a loop makes Current return
        /// null, because the indexer returns null out of range.
        /// </summary>
        private class ContactListEnumerator : IEnumerator
        {
            public ContactListEnumerator(ContactList contacts)
            {
                _contacts = contacts;
                _length = _contacts.Count;
            }
            ContactList _contacts;
            int _length;
            int _position = -1;

            #region IEnumerator Members

            public object Current
            {
                get
                {
                    return _contacts[_position];
                }
            }

            public bool MoveNext()
            {
                if (_position < _length - 1)
                {
                    _position++;
                    return true;
                }
                else
                {
                    return false;
                }
            }

            public void Reset()
            {
                _position = -1;
            }

            #endregion
        }
        #endregion
    }
}
