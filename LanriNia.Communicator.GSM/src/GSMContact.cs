/*
 * Holds a contact's name and phone number, both empty strings by default. The copy constructor
 * takes both values from another contact, which must not be null.
 */
namespace LanriNia.Communicator.GSM
{
    public class GSMContact
    {
        private string _name;
        public string PhoneNumber
        {
            get { return _phoneNumber; }
            set { _phoneNumber = value; }
        }
        private string _phoneNumber;
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public GSMContact()
        {
            _name = "";
            _phoneNumber = "";
        }

        public GSMContact(GSMContact contact)
        {
            _name = contact._name;
            _phoneNumber = contact._phoneNumber;
        }

        public GSMContact(string name, string phoneNumer)
        {
            _name = name;
            _phoneNumber = phoneNumer;
        }
    }
}
