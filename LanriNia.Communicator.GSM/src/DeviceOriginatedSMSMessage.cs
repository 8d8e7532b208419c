using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using LanriNia.Communicator.GSMContracts;
using System.Xml.Serialization;
using System.Xml;
using LanriNia.Communicator.GSM.Properties;

namespace LanriNia.Communicator.GSM
{
    /// <summary>
    /// Holds the received fragments of one text message, keyed by part number, so each part number
    /// appears at most once.
    /// </summary>
    public class DeviceOriginatedSMSMessage : IRestorableSMSMessage, IXmlSerializable
    {
        internal const string DeviceOriginatedSMSMessageXmlTag = "DeviceOriginatedSMSMessage";
        private const string XmlVersionTag              = "Version";
        private const double XmlVersion                 = 1.0;
        private const string OriginFolderTag            = "OriginFolder";
        private const string CountTag                   = "Count";
        readonly Dictionary<int, SMSMessagePart> _messageParts = new Dictionary<int, SMSMessagePart>();
        private FolderType _orignFolder = FolderType.Inbox;

        /// <summary>
        /// string OriginFolder
        /// set the SMSMessage folder location to indicate, where it was read from
        /// </summary>
        public FolderType OriginFolder
        {
            get { return _orignFolder; }
            set { _orignFolder = value; }
        } 

        /// <summary>
        /// SMSMessagePart this[int messagePartNumber]
        /// </summary>
        public SMSMessagePart this[int messagePartNumber]
        {
            get
            {
                SMSMessagePart messagePart = null;
                // Returns null for a part number that is not held, so callers must check the
                // result.
                if (_messageParts.ContainsKey(messagePartNumber))
                {
                    _messageParts.TryGetValue(messagePartNumber, out messagePart);
                }
                return messagePart;
            }
        }

        /// <summary>
        /// bool Complete
        /// checks if the count of SMSMessagePart is equal to the ConcatenationCount
        /// </summary>
        public bool Complete
        {
            get
            {
                // Reads the expected count from an arbitrary part, and an empty message is never
                // complete.
                if (_messageParts.Count == 0)
                    return false;
                return AnyMessagePart.ConcatenationCount == _messageParts.Count;
            }
        }

        /// <summary>
        /// bool IsRead - get, set the  SMSMessage IsRead Prop for all the SMSMessageParts
        /// </summary>
        public bool IsRead
        {
            get
            {
                // An empty message reports unread, and on a non-empty one the flag of a single
                // part stands for all of them.
                if (_messageParts.Count == 0)
                    return false;
                return AnyMessagePart.IsRead;
            }
            set
            {
                foreach (SMSMessagePart messagePart in _messageParts.Values)
                {
                    messagePart.IsRead = value;
                }
            }
        }

        /// <summary>
        /// string ID - not supported, unused, as no server.
        /// </summary>
        public string ID
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }
        #region IClonable Members
        /// <summary>
        /// clone - by copying all the parts
        /// </summary>
        /// <returns></returns>
        public DeviceOriginatedSMSMessage Clone()
        {

            // Each part is cloned, so changing the read flag or time stamp on the copy leaves this
            // message unchanged.
            DeviceOriginatedSMSMessage clone = new DeviceOriginatedSMSMessage();
            //not the objects themselves, copy all the parts
            foreach (SMSMessagePart messagePart in _messageParts.Values)
            {
                clone.Add(messagePart.Clone());
            }
            clone._orignFolder = this._orignFolder;
            return clone;
        }
        #endregion

        /// <summary>
        /// string PhoneNumber - get, set - returns the first SMSMessagePart PhoneNumber 
        /// </summary>
        public string PhoneNumber
        {
            get
            {
                // The setter does nothing, so the number always comes from a stored part, and an
                // empty message gives an empty string.
                if (_messageParts.Count == 0)
                    return "";
                return AnyMessagePart.PhoneNumber;
            }
            set { }
        }

        /// <summary>
        /// bool Empty - checks if the SMSMessageCollection contains no SMSMessageParts
        /// </summary>
        public bool Empty
        {
            get
            { return (_messageParts.Count == 0); }
        }

        /// <summary>
        /// DateTime TimeStamp  - get, set - returns the first SMSMessageParts TimeStamp 
        /// </summary>
        public DateTime TimeStamp
        {
            get
            {
                if (_messageParts.Count == 0)
                    return DateTime.MinValue;
                return AnyMessagePart.TimeStamp;
            }
            set
            {
                foreach (SMSMessagePart messagePart in _messageParts.Values)
                {
                    messagePart.TimeStamp = value;
                }
            }
        }

        /// <summary>
        /// returns the text of the SMSMessage i.e. concatenates all the text of the parts
        /// </summary>
        public string Text
        {
            get
            {
                if (_messageParts.Count == 0)
                    return string.Empty;
                int concatenationCount = AnyMessagePart.ConcatenationCount;
                // A single-part message returns that part's text directly, whatever part number it
                // is stored under.
                if (concatenationCount == 1)
                    return AnyMessagePart.Text;
                else
                    return GetTextMultiPartSms(concatenationCount);
            }
            set { }

        }

        /// <summary>
        /// Joins the parts in part-number order and puts a placeholder where a part has not
        /// arrived.
        /// </summary>
        private string GetTextMultiPartSms(int concatenationCount)
        {
            StringBuilder builder = new StringBuilder();
            int index = 0;
            // Numbering starts at 0 or 1 depending on the traffic, so a missing key 0 shifts the
            // range. For example, a count of 3 with no key 0 reads parts 1, 2 and 3.
            if (!_messageParts.ContainsKey(0))
            { // SMS-traffic might start at 1
                index = 1;
            }
            // When part 0 alone is missing from 1-based traffic, the window becomes 1..count. A
            // 0-based message that lacks only its first part is read the same way, so its last
            // slot is reported missing.
            for (int i = index; i < concatenationCount + index; i++)
            {
                try
                {
                    if (_messageParts.ContainsKey(i))
                    {
                        builder.Append(this[i].Text);
                    }
                    else
                    {
                        builder.Append(Resources.MessagePartIsMissing);
                    }
                }
                catch { builder.Append(Resources.MessagePartIsMissing); }
            }
            return builder.ToString();
        }

        #region IMessage Overrides
        /// <summary>
        /// SMSMessageCollection AnyMessagePart - get returns a non empty SMSMessagePart or null reference
        /// </summary>
        private SMSMessagePart AnyMessagePart
        {
            // Gives the first value the dictionary yields, which is not necessarily the lowest
            // part number. The per-message fields are read from it on the assumption that all
            // parts agree.
            get
            {
                foreach (SMSMessagePart messagePart in _messageParts.Values)
                {
                    return messagePart;
                }
                return null;
            }
        }

        /// <summary>
        /// int ConcatenationCount 
        /// </summary>
        public int ConcatenationCount
        {
            get
            {
                // Like the other pass-through fields, this throws NullReferenceException when no
                // parts are held.
                return AnyMessagePart.ConcatenationCount;
            }
        }

        /// <summary>
        /// int ConcatenationID
        /// </summary>
        public int ConcatenationID
        {
            get
            {
                return AnyMessagePart.ConcatenationID;
            }
        }

        /// <summary>
        /// string DeviceID
        /// </summary>
        public string DeviceID
        {
            get
            {
                return AnyMessagePart.DeviceID;
            }
        }
        #endregion
        /// <summary>
        /// returns the SMSMessagePart Enumerator
        /// </summary>
        /// <returns></returns>
        public Dictionary<int, SMSMessagePart>.ValueCollection.Enumerator GetEnumerator()
        {
            return _messageParts.Values.GetEnumerator();
        }

        /// <summary>
        /// not supported
        /// </summary>
        /// <param name="stream"></param>
        public void Save(System.IO.StreamWriter stream)
        {
            throw new NotSupportedException();
        }

        #region IXmlSerializable Members

        /// <summary>
        /// WriteXml - writes the SMSMessage
        /// </summary>
        /// <param name="writer"></param>
        public void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(DeviceOriginatedSMSMessageXmlTag);
            writer.WriteAttributeString(XmlVersionTag, XmlVersion.ToString());
            // The count attribute tells ReadXml how many part elements follow, so it has to match
            // the parts written below.
            writer.WriteAttributeString(CountTag, _messageParts.Count.ToString());
            writer.WriteAttributeString(OriginFolderTag , ((int)_orignFolder).ToString());
            foreach (SMSMessagePart messagePart in _messageParts.Values)
            {
                messagePart.WriteXml(writer);
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// ReadXml - reads the SMSMessage and its parts
        /// </summary>
        /// <param name="reader"></param>
        public void ReadXml(XmlReader reader)
        {
            _messageParts.Clear();
            if (reader.Name == DeviceOriginatedSMSMessageXmlTag)
            {
                // Only checks that the version attribute parses as a number; its value is not
                // used.
                Convert.ToDouble(reader.GetAttribute(XmlVersionTag));
                int count = Convert.ToInt32(reader.GetAttribute(CountTag));
                _orignFolder = (FolderType)Convert.ToInt32(reader.GetAttribute(OriginFolderTag));
                // Moving past the start element has to happen before the parts are read.
                reader.ReadStartElement(DeviceOriginatedSMSMessageXmlTag);
                // With a count of zero, no end element is consumed.
                if (count > 0)
                {
                    for (int i = 0; i < count; i++)
                    {
                        SMSMessagePart messagePart = new SMSMessagePart();
                        messagePart.ReadXml(reader);
                        // Two saved parts with the same part number make Add throw
                        // ArgumentException.
                        _messageParts.Add(messagePart.MessagePartNumber, messagePart);
                    }
                    reader.ReadEndElement();
                }
            }
        }

        /// <summary>
        /// not supported
        /// </summary>
        /// <returns></returns>
        public System.Xml.Schema.XmlSchema GetSchema()
        {
            throw new NotSupportedException();
        }
        #endregion
        /// <summary>
        /// bool Remove
        /// </summary>
        /// <param name="messagePart"></param>
        /// <returns>true if it was present, false otherwise</returns>
        public bool Remove(SMSMessagePart messagePart)
        {
            // Contains uses value equality through the part's == operator. Removal is by part
            // number, so a different part stored under that number would be removed instead.
            return ((Contains(messagePart)) && (_messageParts.Remove(messagePart.MessagePartNumber)));
        }

        /// <summary>
        /// void Add
        /// </summary>
        /// <param name="messagePart"></param>
        public void Add(SMSMessagePart messagePart)
        {
            // Throws ArgumentException if a part with the same number is already held.
            _messageParts.Add(messagePart.MessagePartNumber, messagePart);
        }   

        /// <summary>
        /// bool Fits
        /// </summary>
        /// <param name="messagePart"></param>
        /// <returns></returns>
        public bool Fits(SMSMessagePart messagePart)
        {
            // A concatenation ID of -1 marks a part that is not concatenated, and only an equal
            // part can belong to it.
            if (AnyMessagePart.ConcatenationID == -1)
            {
                // Throws on an empty message, because there is no part to compare against.
                return (AnyMessagePart.Equals(messagePart));
            }
            return (AnyMessagePart.Fits(messagePart));
        }
        /// <summary>
        /// bool Contains
        /// </summary>
        /// <param name="messagePart"></param>
        /// <returns></returns>
        public bool Contains(SMSMessagePart messagePart)
        {
            foreach (SMSMessagePart smsMessagePart in _messageParts.Values)
            {
                if (messagePart == smsMessagePart)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// bool ContainsPart - check if the _messageParts contains the given part key
        /// </summary>
        /// <param name="part"></param>
        /// <returns></returns>
        public bool ContainsPart(int part)
        {
            return _messageParts.ContainsKey(part);
        }

    }
}
