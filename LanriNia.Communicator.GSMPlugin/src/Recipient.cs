namespace LanriNia.Communicator.GSMPlugin
{
    /// <summary>
    /// The receiver of a new text message: a name and the phone number the message goes to.
    /// </summary>
    internal class Recipient
    {
        private readonly string _name;
        private readonly string _phoneNumber;

        internal Recipient(string name, string phoneNumber)
        {
            _name = name;
            _phoneNumber = phoneNumber;
        }

        internal string Name
        {
            get { return _name; }
        }

        internal string PhoneNumber
        {
            get { return _phoneNumber; }
        }
    }
}
