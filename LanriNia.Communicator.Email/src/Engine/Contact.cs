using System;
using LanriNia.Communicator.PluginUtilities;
using VSCommunicatorLib;
using LanriNia.Communicator.Email.Properties;

namespace LanriNia.Communicator.Email.Engine
{
    /// <summary>
    /// Address-book entry; the e-mail address may hold several addresses separated by ';' for a group.
    /// </summary>
    public class Contact
    {
        private static TempFile _unknownContactPicture;
        private readonly string _pictureFilePath;

        public Contact(IContact contact)
        {
            Name = contact.Name ?? "";
            EmailAddress = contact.EMailAddress ?? "";
            _pictureFilePath = contact.Picture ?? "";
        }

        public static TempFile UnknownContactPicture
        {
            get
            {
                if (_unknownContactPicture == null)
                    _unknownContactPicture = new TempFile(Resources.UnknownContact, "UnkownContact.png");
                return _unknownContactPicture;
            }
        }

        public string Name { get; set; }

        public string EmailAddress { get; set; }

        public string PictureFilePath
        {
            get { return _pictureFilePath == "" ? UnknownContactPicture.Path : _pictureFilePath; }
        }

        public bool IsGroup
        {
            get { return EmailAddress.IndexOf(';') >= 0; }
        }

        public string[] EmailAddressesOfGroup
        {
            get { return EmailAddress.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries); }
        }
    }
}
