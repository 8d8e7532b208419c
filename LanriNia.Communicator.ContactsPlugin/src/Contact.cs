/*
 * Data holder for a contact's name, e-mail, cell phone number, phone usage and picture path. It is
 * filled either from an IContact or with empty defaults. A shared temporary file, built from the
 * embedded unknown-contact image, stands in whenever the stored picture path is empty.
 */
using System;
using VSCommunicatorLib;
using System.IO;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.ContactsPlugin.Properties;

namespace LanriNia.Communicator.ContactsPlugin
{
    class Contact
    {
        const string UNKNOWN_PICTURE_FILENAME = "UnknownContact.png";

        static TempFile _unknownContactPicture;

        internal enum PhoneUsageType {
            TEXT_MESSAGING_ONLY = 0,
            CALLING_ONLY = 1, 
            TEXT_MESSAGING_AND_CALLING = 2}

        /// <summary>
        /// Phone usage given to contacts created with the parameterless constructor.
        /// </summary>
        private static PhoneNumberUsage DEFAULT_PHONE_USAGE = PhoneNumberUsage.phoneUsageIMandVoIP;


        internal Contact(IContact contact)
        {
            _name = contact.Name;
            _email = contact.EMailAddress;
            _pictureFilePath = contact.Picture;
            _phoneUsage = contact.PhoneNumberUsage;
            _phone = contact.CellPhoneNumber;


        }

        internal Contact()
        {
            _name = string.Empty;
            _email = string.Empty;
            _phone = string.Empty;
            _phoneUsage = DEFAULT_PHONE_USAGE;
            _pictureFilePath = string.Empty;
        }

        /// <summary>
        /// Created on first access and kept in a static field, so every Contact shares one
        /// temporary file.
        /// </summary>
        internal static TempFile UnknownContactPicture
        {
            get
            {
                if (_unknownContactPicture == null)
                {
                    _unknownContactPicture = new TempFile(Resources.UnknownContact, UNKNOWN_PICTURE_FILENAME);
                }

                return _unknownContactPicture;
            }
        }

        private string _name;

        internal string Name
        {
            get { return _name; }
            set { _name = value; }

        }

        private string _email;

        internal string Email
        {
            get
            {
                return _email;
            }
            set
            {
                // Spaces are stripped on assignment, so an input of "a b c" is stored as "abc".
                value = value.Replace(" ", "");
                _email = value;
            }
        }

        private string _phone;

        internal string PhoneNumber
        {
            get { return _phone; }
            set { _phone = value; }
        }

        private PhoneNumberUsage _phoneUsage;

        internal PhoneNumberUsage PhoneUsage
        {
            get { return _phoneUsage; }
            set { _phoneUsage = value; }
        }

        private string _pictureFilePath;

        internal string PictureFilePath
        {
            get
            {
                // An empty stored path falls back to the unknown-contact picture, so an empty
                // picture still yields a file path that can be displayed.
                if (_pictureFilePath == "")
                {
                    return UnknownContactPicture.Path;
                }

                return _pictureFilePath;

            }

            set { _pictureFilePath = value; }
        }

    }
}
