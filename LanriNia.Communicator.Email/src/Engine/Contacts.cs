using System;
using System.Collections.Generic;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Email.Engine
{
    /// <summary>
    /// Cached copy of the user's address book entries that have an e-mail address, reloaded on
    /// demand after Invalidate.
    /// </summary>
    public class Contacts
    {
        private readonly List<Contact> _contacts = new List<Contact>();
        private Application _app;
        private bool _persistent;

        internal delegate void ContactsChangedEventHandler();

        internal event ContactsChangedEventHandler ContactsChanged;

        internal void Initialize()
        {
            _persistent = false;
        }

        /// <summary>
        /// Keeps the application: the engine is also uninitialized around the configure dialog,
        /// and only a user switch lets the application go (SetApplication(null)).
        /// </summary>
        internal void Uninitialize()
        {
            _persistent = false;
        }

        internal void SetApplication(Application app)
        {
            _app = app;
            if (_app != null)
                Persist();
        }

        private void Persist()
        {
            if (_app == null)
                throw new NullReferenceException();
            _contacts.Clear();
            ContactCollection contactCollection = _app.ActiveUser.UserTools.ContactCollection;
            for (int i = 0; i < contactCollection.Count; ++i)
            {
                IContact contact = contactCollection.GetAt(i);
                // Contacts without an e-mail address are never listed.
                if (!string.IsNullOrEmpty(contact.EMailAddress))
                    _contacts.Add(new Contact(contact));
            }
            _persistent = true;
            if (ContactsChanged != null)
                ContactsChanged();
        }

        private List<Contact> List
        {
            get
            {
                if (_app == null)
                    throw new NullReferenceException();
                if (!_persistent)
                    Persist();
                return _contacts;
            }
        }

        public void Invalidate()
        {
            _persistent = false;
            if (ContactsChanged != null)
                ContactsChanged();
        }

        public Contact this[int i]
        {
            get { return List[i]; }
        }

        public int Count
        {
            get { return List.Count; }
        }

        public string GetContactPicture(string address)
        {
            Contact contact = GetContactByAddress(address);
            return contact != null ? contact.PictureFilePath : Contact.UnknownContactPicture.Path;
        }

        public Contact GetContactByAddress(string address)
        {
            return List.Find(c => string.Compare(c.EmailAddress, address, StringComparison.OrdinalIgnoreCase) == 0);
        }

        public Contact GetContactByName(string name)
        {
            return List.Find(c => string.Compare(c.Name, name, StringComparison.OrdinalIgnoreCase) == 0);
        }

        public Contact GetContactByAddressOrName(string nameOrAddress)
        {
            return GetContactByAddress(nameOrAddress) ?? GetContactByName(nameOrAddress);
        }

        /// <summary>
        /// The contact's name for a known address, else empty: the callers then show the name the
        /// message itself gives.
        /// </summary>
        public string GetContactFriendlyNameByAddress(string address)
        {
            Contact contact = GetContactByAddress(address);
            return contact != null ? contact.Name : string.Empty;
        }

        /// <summary>Adds each address not yet in the address book as a new contact.</summary>
        internal void AddContacts(IEnumerable<EmailEngine.MailStore.Recipient> recipients)
        {
            ContactCollection contactCollection = _app.ActiveUser.UserTools.ContactCollection;
            bool added = false;
            foreach (var recipient in recipients)
            {
                if (GetContactByAddress(recipient.Email) != null)
                    continue;
                IContact contact = contactCollection.GetAt(contactCollection.Add());
                contact.Name = recipient.Name;
                contact.EMailAddress = recipient.Email;
                added = true;
            }
            if (added)
            {
                contactCollection.Save();
                Invalidate();
            }
        }
    }
}
