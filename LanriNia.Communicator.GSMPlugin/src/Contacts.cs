/*
 * Keeps a cached list of contacts from the application's active user, filtered by cell phone
 * number and number usage, and answers lookups by index, phone number or name. The cache is
 * rebuilt lazily by Persist whenever it is marked stale. It becomes stale on Initialize, on
 * Invalidate, and before an application is set; SetApplication rebuilds it at once. Every lookup
 * except MatchNumberAgainstContacts needs SetApplication to have been called with a non-null
 * application first, or it throws NullReferenceException. ContactsChanged fires after each rebuild
 * and each invalidation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VSCommunicatorLib;
using Contact = LanriNia.Communicator.GSMPlugin.Contact;

namespace LanriNia.Communicator.GSMPlugin
{
    public class Contacts
    {
        private readonly List<Contact> _contacts;
        private Application _app;
        /// <summary>
        /// True while _contacts mirrors the application's contact collection; false makes the next
        /// accessor call Persist.
        /// </summary>
        private bool _persistent;
        private readonly PhoneNumberUsage _phoneNumberUsage;

        /// <summary>
        /// Raised with no arguments; listeners re-read through the indexer or Count.
        /// </summary>
        internal delegate void ContactsChangedEventHandler();

        internal event ContactsChangedEventHandler ContactsChanged;

        public Contacts(PhoneNumberUsage phoneNumberUsage)
        {
            _phoneNumberUsage = phoneNumberUsage;
            this._contacts = new List<Contact>();
            _persistent = false;
        }

        /// <summary>
        /// pnuShowAll as the filter admits every usage, since Persist accepts a contact matching
        /// either the filter or pnuShowAll.
        /// </summary>
        public Contacts() : this(PhoneNumberUsage.pnuShowAll)
        {
        }

        internal void Initialize()
        {
            _persistent = false;
        }

        /// <summary>
        /// Clearing _app makes every later lookup throw until SetApplication is called again.
        /// </summary>
        internal void Uninitialize()
        {
            _persistent = false;
            _app = null;
        }

        /// <summary>
        /// Passing null only stores it; a non-null application reloads the cache right away and
        /// raises ContactsChanged.
        /// </summary>
        internal void SetApplication(Application app)
        {
            _app = app;
            if (_app != null)
            {
                Persist();
            }
        }

        /// <summary>
        /// Rebuilds the cache from scratch. It keeps a contact only if its cell phone number is
        /// non-empty and its usage equals the configured usage or is pnuShowAll. For example, with
        /// a configured usage other than pnuShowAll, a contact marked pnuShowAll is kept, one
        /// marked with a different usage is dropped. List order follows the collection order, which
        /// the indexer and name lookup rely on.
        /// </summary>
        private void Persist()
        {
            if (_app == null)
                throw new NullReferenceException();
            _contacts.Clear();
            int nrContacts = _app.ActiveUser.UserTools.ContactCollection.Count;
            ContactCollection contactCollection = _app.ActiveUser.UserTools.ContactCollection;
            // The loop counter is a short, matching the index type passed to GetAt.
            for (short i = 0; i < nrContacts; ++i)
            {
                IContact contact = contactCollection.GetAt(i);
                if (contact.CellPhoneNumber != "")
                {
                    if (contact.PhoneNumberUsage == _phoneNumberUsage || contact.PhoneNumberUsage == PhoneNumberUsage.pnuShowAll)
                    {
                        _contacts.Add(new Contact(contact));
                    }
                }
            }
            _persistent = true;
            if (ContactsChanged != null)
                ContactsChanged();
        }

        /// <summary>
        /// Does not reload; the reload happens on the next access, so listeners raised here read
        /// fresh data when they query.
        /// </summary>
        public void Invalidate()
        {
            _persistent = false;
            if (ContactsChanged != null)
                ContactsChanged();
        }

        /// <summary>
        /// The index is into the filtered list, not the application's full collection; an
        /// out-of-range index throws from List.
        /// </summary>
        public Contact this[int i]
        {
            get
            {
                if (_app == null)
                    throw new NullReferenceException();
                if (!_persistent)
                    Persist();
                return _contacts[i];
            }
        }

        public int Count
        {
            get
            {
                if (_app == null)
                    throw new NullReferenceException();
                if (!_persistent)
                    Persist();
                return _contacts.Count;
            }
        }

        /// <summary>
        /// Both a miss and a contact without its own picture end up at the shared unknown-contact
        /// image.
        /// </summary>
        public String GetContactPicture(String number)
        {
            if (_app == null)
                throw new NullReferenceException();
            if (!_persistent)
            {
                Persist();
            }
            Contact contact = GetContactByPhoneNumber(number);
            if (contact != null) return contact.PictureFilePath;
            return Contact.UnknownContactPicture.Path;
        }

        /// <summary>
        /// Number matching is tried first, so a name is only consulted when no contact's number
        /// matches the text.
        /// </summary>
        public Contact GetContactByAddressOrName(String nameOrNumber)
        {
            Contact contact = GetContactByPhoneNumber(nameOrNumber);
            if (contact == null)
            {
                contact = GetContactByName(nameOrNumber);
            }
            return contact;
        }

        public Contact GetContactByPhoneNumber(String number)
        {
            if (_app == null)
                throw new NullReferenceException();
            if (!_persistent)
            {
                Persist();
            }
            return MatchNumberAgainstContacts(number, this._contacts);
        }

        /// <summary>
        /// Matches a number in two stages: a quick substring filter, then Utils.ArePhoneNumbersSame
        /// tried for every candidate against every known country code, returning the first pair
        /// that agrees. Spaces are removed from both sides for the filter only; ArePhoneNumbersSame
        /// receives the stored number with its spaces. An empty input keeps every contact as a
        /// candidate in the non-'+' branch.
        /// </summary>
        public Contact MatchNumberAgainstContacts(String number, List<Contact> contacts)
        {
            List<Contact> possibleCountryCodes;
            number = number.Replace(" ", string.Empty);
            // With a '+' the input is the longer international form, so a stored local number must
            // appear inside it. For example, "+44 123 456" becomes "+44123456", which contains a
            // stored "123 456" stripped to "123456". Without '+', the stored number must contain
            // the input instead.
            if (number.Contains("+"))
            {
                possibleCountryCodes = contacts.Where(contact => number.Contains(contact.PhoneNumber.Replace(" ", string.Empty))).ToList();
            }
            else
            {
                possibleCountryCodes = contacts.Where(contact => contact.PhoneNumber.Replace(" ", string.Empty).Contains(number)).ToList();
            }
            // Pairs each candidate with each country code in candidate order, so the first
            // candidate that matches under any country wins; null when none does.
            return possibleCountryCodes.SelectMany(contact => ContryCodeCollection.CountriesPhoneNumbers, (contact, country) => new { contact, country }).Where(e => Utils.ArePhoneNumbersSame(e.contact.PhoneNumber, number, e.country)).Select(e => e.contact).FirstOrDefault();
        }

        /// <summary>
        /// Case-insensitive exact comparison via ToLower on both sides; the first match in list
        /// order is returned, null if none.
        /// </summary>
        public Contact GetContactByName(String name)
        {
            if (_app == null)
                throw new NullReferenceException();
            if (!_persistent)
            {
                Persist();
            }
            foreach (Contact contact in _contacts)
            {
                if (contact.Name.ToLower().CompareTo(name.ToLower()) == 0)
                {
                    return contact;
                }
            }
            return null;
        }
    }
}
