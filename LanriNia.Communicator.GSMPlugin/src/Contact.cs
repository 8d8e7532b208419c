/*
 * Holds one phone contact's name, phone number and picture path, copied from a communicator
 * contact or given directly. When a contact has an empty picture path, the picture falls back to a
 * shared "unknown contact" image. That image is written once to a temp file and reused by every
 * instance.
 */
using System;
using LanriNia.Communicator.PluginUtilities;
using VSCommunicatorLib;
using LanriNia.Communicator.GSMPlugin.Properties;

namespace LanriNia.Communicator.GSMPlugin
{
    public class Contact
    {
        private string _name;
        private readonly string _pictureFilePath;
        private string _phoneNumber;
        /// <summary>
        /// Shared by all instances and created lazily on the first read of UnknownContactPicture,
        /// so the resource is written to disk at most once per process.
        /// </summary>
        private static TempFile _unknownContactPicture;

        /// <summary>
        /// Copies the three values once, so later changes to the source contact are not seen here.
        /// </summary>
        public Contact(IContact contact)
        {
            this._name = contact.Name;
            this._pictureFilePath = contact.Picture;
            this._phoneNumber = contact.CellPhoneNumber;
        }
       
        /// <summary>
        /// Empty strings rather than nulls, so PictureFilePath falls back to the unknown-contact
        /// image.
        /// </summary>
        public Contact()
        {
            this._name = "";
            this._pictureFilePath = "";
            this._phoneNumber = "";
        }

        public Contact(string name, string phoneNumber, string pictureFilePath)
        {
            this._name = name;
            this._phoneNumber = phoneNumber;
            this._pictureFilePath = pictureFilePath;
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

        public String PhoneNumber
        {
            get { return _phoneNumber; }
            set { _phoneNumber = value; }
        }

        public String Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Only the exact empty string triggers the fallback; a null path is returned unchanged.
        /// </summary>
        public String PictureFilePath
        {
            get
            {
                if (_pictureFilePath == "")
                    return UnknownContactPicture.Path;
                return _pictureFilePath;
            }
        }

        /// <summary>
        /// IndexOf returns -1 when no ';' is present, so -1 + 1 == 0 means "not a group"; a number
        /// such as "123;456" gives true.
        /// </summary>
        public bool IsGroup
        {
            get
            {
                return !(_phoneNumber.IndexOf(";", (0)) + 1 == 0);
            }
        }
    }
}
