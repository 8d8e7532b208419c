using System;
using System.Linq;
using System.Xml.Serialization;
using System.Xml;
using LanriNia.Communicator.GSMContracts;
using LanriNia.Communicator.GSM.PDU;

namespace LanriNia.Communicator.GSM
{
    /// <summary>
    /// A message the user writes, kept as draft text and saved as XML through the shared
    /// serializer.
    /// </summary>
    public class UserOriginatedSMSMessage : IRestorableSMSMessage, IXmlSerializable
    {
        #region Fields
        private SevenBitMessage _sevenBitText = new SevenBitMessage();
        private string _phoneNumber = "";
        private DateTime _timeStamp = DateTime.MinValue;
        private FolderType _originFolder = FolderType.Inbox;
        private string _id = "";
        #endregion

        #region IMessage Members
        public string ID
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        public DateTime TimeStamp
        {
            get
            {
                return _timeStamp;
            }
            set
            {
                _timeStamp = value;
            }
        }
        
        public FolderType OriginFolder
        {
            get
            {
                return _originFolder;
            }
            set
            {
                _originFolder = value;
            }
        }
        #endregion

        #region IUserMessage Members

        /// <summary>
        /// receiver phone number
        /// </summary>
        public string PhoneNumber
        {
            get
            {
                return _phoneNumber;
            }
            set
            {
                _phoneNumber = value;
            }
        }


        /// <summary>
        /// peropty used is restoring the drafts - so flag is set to true
        /// so that no folder updating will take place
        /// </summary>
        public bool IsRead
        {
            // Always reports read and ignores the setter, so restored drafts never change folder
            // counts.
            get { return true; }
            set {  }
        }
        #endregion

        #region ISMSMessage Members
        public string Text
        {
            get
            {
                // The text is kept in the seven-bit message object; this property exposes it in
                // Unicode form.
                return _sevenBitText.UnicodeEncodedMessage;
            }
            set
            {
                _sevenBitText.UnicodeEncodedMessage = value;
            }
        }
        #endregion

        internal SevenBitMessage SevenBitEncodedText
        {
            get
            {
                return _sevenBitText;
            }
        }
        internal const string UserOriginatedSMSMessageXmlTag = "UserOriginatedSMSMessage";

        #region Public Methods

        /// <summary>
        /// NewID - static fabric, that is capable of identifiably all the SMSMessages without
        /// servers
        /// </summary>
        /// <returns></returns>
        public static string NewID()
        {
            return Guid.NewGuid().ToString();
        }

        /// <summary>
        /// NewUserOriginatedSMSMessage - factory creator for SMSMessages
        /// </summary>
        /// <returns></returns>
        public static UserOriginatedSMSMessage NewUserOriginatedSMSMessage()
        {
            // Each new message gets a fresh GUID so it can be identified without a server.
            return new UserOriginatedSMSMessage()
            {
                _id = NewID()
            };
        }

        /// <summary>
        /// NewUserOriginatedSMSMessage
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public static UserOriginatedSMSMessage NewUserOriginatedSMSMessageFromDrafts(ISMSMessage message)
        {
            // Any other message type gives a blank message with an empty ID; the time stamp and
            // folder are never copied.
            UserOriginatedSMSMessage smsMessageFromCasted = new UserOriginatedSMSMessage();

            // cast the object
            if (message is UserOriginatedSMSMessage)
            {
                UserOriginatedSMSMessage casted = (UserOriginatedSMSMessage)message;
                smsMessageFromCasted.ID = casted.ID;
                smsMessageFromCasted.Text = casted.Text;
                smsMessageFromCasted.PhoneNumber = casted.PhoneNumber;
            }
            return smsMessageFromCasted;
        }

        #endregion

        #region IXmlSerializable Members

        /// <summary>
        /// WriteXml - receives the given Xml writer, so that SMSMessage can dump itself into the Xml
        /// </summary>
        /// <param name="writer"></param>
        public void WriteXml(System.Xml.XmlWriter writer)
        {
            SMSMessageXmlSerializer.WriteMessageToXml(this, writer, UserOriginatedSMSMessageXmlTag);
        }

        /// <summary>
        /// no schema, returns null
        /// </summary>
        /// <returns></returns>
        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// ReadXml - receives the reader to re-read the SMSMessage from Xml
        /// </summary>
        /// <param name="reader"></param>
        public void ReadXml(System.Xml.XmlReader reader)
        {
            SMSMessageXmlSerializer.ReadMessageFromXml(this, reader, UserOriginatedSMSMessageXmlTag);
        }
        #endregion
    }
}
