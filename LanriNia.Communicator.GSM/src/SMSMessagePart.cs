/*
 * Holds one received SMS segment: the fields decoded from a PDU, where the segment sits in the
 * device memory, and a read flag. A part is filled either by decoding a PDU string or by ReadXml,
 * copied field by field with Clone, and written with WriteXml. WriteXml uses the fixed element
 * order that ReadXml expects. Fits and IsSibling decide whether two segments belong to the same
 * concatenated message, comparing concatenation data, sender, device and a timestamp window.
 * Equals and the == and != operators decide whether two objects are the same segment, comparing
 * PDU text unless the compared part's PDU is an empty string.
 */
using System;
using System.Linq;
using LanriNia.Communicator.GSMContracts;
using System.Xml.Serialization;
using System.Xml;
using System.Globalization;
using LanriNia.Communicator.GSM.ATLib;
using LanriNia.Communicator.GSMContracts.Utils;



namespace LanriNia.Communicator.GSM
{
    //NOTE: SMSMessageParts are not equal in case .pdu contain different information about "is status report" i.e 0x0C vs 0x04 for example.
    //It is safe because wait till the SR will be done 
    public class SMSMessagePart : IXmlSerializable
    {
        #region Constants
        /// <summary>
        /// Written as an attribute on the MessagePart element rather than as a child element.
        /// </summary>
        private const string XMLVersionAttribute = "Version";
        private const double XMLVerion = 1.0;
        /// <summary>
        /// WriteXml writes these element names and ReadXml reads them back in one fixed order.
        /// ReadElementString expects each name in turn, so any tag that is added or reordered must
        /// be changed in both methods.
        /// </summary>
        private const string MemoryXmlTag = "Memory";
        private const string MemoryIndexTag = "MemoryIndex";
        private const string MemoryMessageStatusTag = "MemoryMessageStatus";
        private const string MessagePartNumberXmlTag = "MessagePartNumber";
        private const string ConcatenationIDXmlTag = "ConcatenationID";
        private const string ConcatenationCountXmlTag = "ConcatenationCount";
        private const string PDUXmlTag = "PDU";
        private const string DeviceIDXmlTag = "DeviceID";
        private const string TimeStampXmlTag = "TimeStamp";
        private const string PhoneNumberXmlTag = "PhoneNumber";
        private const string TextXmlTag = "Text";
        private const string ServiceCenterNumberTag = "ServiceCenterNumber";
        private const string IsReadTag = "IsRead";

        #endregion

        #region Fields
        private string _memory;
        private int _memoryIndex;
        private MessageStatus _memoryMessageStatus;
        /// <summary>
        /// DeviceOriginatedSMSMessage uses this as its dictionary key, so two parts with the same
        /// number cannot be added to one message.
        /// </summary>
        private int _messagePartNumber;
        /// <summary>
        /// A value of -1 makes DeviceOriginatedSMSMessage.Fits compare with Equals instead of Fits.
        /// </summary>
        private int _concatenationID;
        private int _concatenationCount;
        private string _deviceID;
        /// <summary>
        /// When this is non-empty on the compared part, Equals compares only this field.
        /// </summary>
        private string _pdu;
        private DateTime _timeStamp;
        private string _phoneNumber;
        private string _text;
        private string _serviceCenterNumber;
        /// <summary>
        /// Not part of Equals, so marking a part read does not change its equality.
        /// </summary>
        private bool _isRead;
        #endregion

        #region .CTORs
        /// <summary>
        /// Leaves every field at its default: strings null, numbers and the status enum 0, and
        /// TimeStamp DateTime.MinValue. ReadXml or the setters fill them in later.
        /// </summary>
        public SMSMessagePart()
        {
        }


        /// <summary>
        /// required for testing.
        /// </summary>
        /// <param name="pdu"></param>
        internal SMSMessagePart(string pdu)
        {
            // Stored before decoding because Fetch takes the PDU by reference and may change the
            // local copy, while _pdu keeps the string as it was given.
            _pdu = pdu;
            SMSPDULib.SMS.GetSMSType(pdu);

            SMSPDULib.SMS newSms = new SMSPDULib.SMS();

            // Fetch fills newSms from the PDU, and the assignments below copy its decoded
            // concatenation data, service-centre timestamp, sender, text and service-centre
            // number.
            SMSPDULib.SMS.Fetch(newSms, ref pdu);

            _messagePartNumber = newSms.ConcatenationIndex;
            _concatenationID = newSms.ConcatenationID;
            _concatenationCount = newSms.ConcatenationCount;
            // This service-centre timestamp is what Fits later compares within a one-day window.
            _timeStamp = newSms.ServiceCenterTimeStamp;
            _phoneNumber = newSms.PhoneNumber;
            _text = newSms.Message;
            _serviceCenterNumber = newSms.ServiceCenterNumber;
            // Memory, memory index, memory status and device ID are not set here and stay at their
            // defaults.
            _isRead = false;
        }
        #endregion

        #region Public Methods
        #region IClonable Implementation

        /// <summary>
        /// returns the clone of the object
        /// </summary>
        /// <returns></returns>
        public SMSMessagePart Clone()
        {
            // Copies every field, including the read flag and the memory location. Strings are
            // immutable, so sharing them between original and clone still gives an independent
            // copy.
            return new SMSMessagePart()
            {
                _memory = this._memory,
                _memoryIndex = this._memoryIndex,
                _memoryMessageStatus = this._memoryMessageStatus,
                _messagePartNumber = this._messagePartNumber,
                _concatenationID = this._concatenationID,
                _concatenationCount = this._concatenationCount,
                _deviceID = this._deviceID,
                _pdu = this._pdu,
                _timeStamp = this._timeStamp,
                _phoneNumber = this._phoneNumber,
                _text = this._text,
                _serviceCenterNumber = this._serviceCenterNumber,
                _isRead = this._isRead
            };
        }
        #endregion
        /// <summary>
        /// getter for servicecenter number for the SMSMessagePart
        /// </summary>
        public string ServiceCenterNumber
        {
            // Read-only here; only the PDU constructor and ReadXml set it, and Clone copies it.
            get { return _serviceCenterNumber; }
        }
        #endregion


        #region Public Properties
        #region  Message Propeties

        /// <summary>
        /// memory location in gsm device, where the SMSMessage are stored
        /// </summary>
        public string Memory
        {
            get { return _memory; }
            set { _memory = value; }
        }

        /// <summary>
        /// memory index
        /// </summary>
        public int MemoryIndex
        {
            get { return _memoryIndex; }
            set { _memoryIndex = value; }
        }

        /// <summary>
        /// it is a Propery that indicates that SMSMessagePart has been read by the application
        /// </summary>
        public bool IsRead
        {
            get { return _isRead; }
            set { _isRead = value; }
        }

        /// <summary>
        /// the sms status flag i.e. 06 etc
        /// </summary>
        internal MessageStatus MemoryMessageStatus
        {
            get { return _memoryMessageStatus; }
            set { _memoryMessageStatus = value; }
        }
        #endregion

        #region PDU Properties

        /// <summary>
        /// PDU property - if the SMSMessage consist of multiple parts it is the part number, other wise 1 or 0
        /// </summary>
        public int MessagePartNumber
        {
            get { return _messagePartNumber; }
            set { _messagePartNumber = value; }
        }
        /// <summary>
        /// PDU property - the property shows how many PDU packets form this SMSMessage
        /// </summary>
        public int ConcatenationCount
        {
            // DeviceOriginatedSMSMessage.Complete compares this with its number of stored parts,
            // and its Text treats 1 as a single-part message.
            get { return _concatenationCount; }
            set { _concatenationCount = value; }
        }

        /// <summary>
        /// PDU property 
        /// </summary>
        public int ConcatenationID
        {
            get { return _concatenationID; }
            set { _concatenationID = value; }
        }
        /// <summary>
        /// PDU property 
        /// </summary>
        public string DeviceID
        {
            get { return _deviceID; }
            set { _deviceID = value; }
        }
        /// <summary>
        /// PDU property
        /// </summary>
        public string PhoneNumber
        {
            get { return _phoneNumber; }
            set { _phoneNumber = value; }
        }
        /// <summary>
        /// PDU property for TimeStamp
        /// </summary>
        public DateTime TimeStamp
        {
            get { return _timeStamp; }
            set { _timeStamp = value; }
        }

        /// <summary>
        /// PDU property
        /// </summary>
        public string Text
        {
            // There is no setter, so the text comes only from the PDU constructor, ReadXml or
            // Clone.
            get { return _text; }
        }
        #endregion

        #endregion

        #region IXmlSerializable

        /// <summary>
        /// WriteXml - writes the SMSMessagePart to the xml
        /// </summary>
        /// <param name="writer"></param>
        public void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement("MessagePart");
            writer.WriteAttributeString(XMLVersionAttribute, XMLVerion.ToString());
            writer.WriteElementString(MemoryXmlTag, _memory);
            writer.WriteElementString(MemoryIndexTag, _memoryIndex.ToString());
            // The status enum is stored as its integer value, and ReadXml casts the integer back.
            writer.WriteElementString(MemoryMessageStatusTag,
                ((int)_memoryMessageStatus).ToString());
            writer.WriteElementString(MessagePartNumberXmlTag, _messagePartNumber.ToString());
            writer.WriteElementString(ConcatenationIDXmlTag, _concatenationID.ToString());
            writer.WriteElementString(ConcatenationCountXmlTag, _concatenationCount.ToString());
            writer.WriteElementString(PhoneNumberXmlTag, _phoneNumber);
            writer.WriteElementString(PDUXmlTag, _pdu);
            writer.WriteElementString(DeviceIDXmlTag, _deviceID);
            // Written in the invariant format, so ReadXml's first parse, which is also invariant,
            // reads it back the same way on any machine culture.
            writer.WriteElementString(TimeStampXmlTag, TimeStamp.ToString(DateTimeFormatInfo.InvariantInfo));
            // Only Text is passed through Xml.RemoveIllegalXMLChars; the other strings are written
            // as they are.
            writer.WriteElementString(TextXmlTag, Xml.RemoveIllegalXMLChars(_text));
            writer.WriteElementString(ServiceCenterNumberTag, _serviceCenterNumber);
            // bool.ToString gives True or False, which Convert.ToBoolean parses back.
            writer.WriteElementString(IsReadTag, _isRead.ToString());
            writer.WriteEndElement();
        }

        /// <summary>
        /// ReadXml - reads the SMSMessagePart from the xml
        /// </summary>
        /// <param name="reader"></param>
        public void ReadXml(XmlReader reader)
        {
            // Any exception while reading is caught at the end. A malformed part then keeps the
            // fields already read, leaves the rest unchanged, and leaves the reader wherever the
            // failure happened.
            try
            {
                // A missing attribute converts to 0, and a non-numeric one throws into the catch
                // below; the parsed value is not kept.
                Convert.ToDouble(reader.GetAttribute(XMLVersionAttribute));
                reader.ReadStartElement("MessagePart");

                // Each ReadElementString must find its element next in document order, matching
                // the sequence WriteXml produces, and an element out of place throws.
                _memory = reader.ReadElementString(MemoryXmlTag);
                _memoryIndex = Convert.ToInt32(reader.ReadElementString(MemoryIndexTag));
                _memoryMessageStatus = (MessageStatus)Convert.ToInt32(
                    reader.ReadElementString(MemoryMessageStatusTag));
                _messagePartNumber = Convert.ToInt32(reader.ReadElementString(MessagePartNumberXmlTag));
                _concatenationID = Convert.ToInt32(reader.ReadElementString(ConcatenationIDXmlTag));
                _concatenationCount = Convert.ToInt32(reader.ReadElementString(ConcatenationCountXmlTag));
                _phoneNumber = reader.ReadElementString(PhoneNumberXmlTag);
                _pdu = reader.ReadElementString(PDUXmlTag);
                _deviceID = reader.ReadElementString(DeviceIDXmlTag);
                // The timestamp is tried three ways: the invariant format first, then the current
                // culture, and DateTime.MinValue if both fail.
                string sTempDateTime1 = reader.ReadElementString(TimeStampXmlTag);
                try
                {
                    DateTime dtUTemp1 = Convert.ToDateTime(sTempDateTime1, DateTimeFormatInfo.InvariantInfo);
                    // Rebuilds the value from its ticks with DateTimeKind.Local, so the parsed
                    // time is tagged as local without being shifted.
                    this._timeStamp = new DateTime(dtUTemp1.Ticks, DateTimeKind.Local);
                }
                catch
                {
                    try
                    {
                        this._timeStamp = Convert.ToDateTime(sTempDateTime1);
                    }
                    catch
                    {
                        this._timeStamp = DateTime.MinValue;
                    }
                }
                _text = reader.ReadElementString(TextXmlTag);
                _serviceCenterNumber = reader.ReadElementString(ServiceCenterNumberTag);
                // Convert.ToBoolean accepts True or False in any letter case.
                _isRead = Convert.ToBoolean(reader.ReadElementString(IsReadTag));
                // Consumes the closing MessagePart tag so the reader moves on to the next sibling.
                // This lets DeviceOriginatedSMSMessage.ReadXml read several parts in a row.
                reader.ReadEndElement();
            }
            catch (Exception)
            {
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

        #region IMessagePart Overrides

        /// <summary>
        /// internal bool IsSibling - checks if the given part has a different _messagePartNumber 
        /// but fits to this part
        /// </summary>
        internal bool IsSibling(SMSMessagePart messagePart)
        {
            // A part is never its own sibling, because equal part numbers return false before Fits
            // runs. Example: parts 1 and 2 of one message are siblings, but two copies of part 1
            // are not.
            return ((_messagePartNumber != messagePart._messagePartNumber) && Fits(messagePart));
        }

        /// <summary>
        /// Fits - checks all the underlying data, despite the ID. 
        /// </summary>
        internal bool Fits(SMSMessagePart messagePart)
        {
            // Message identity is the concatenation ID, part count, sender number and device ID.
            // The part number is left out so that different segments of one message match.
            if (_concatenationID == messagePart.ConcatenationID &&
                (_concatenationCount == messagePart.ConcatenationCount) &&
                (_phoneNumber == messagePart.PhoneNumber) &&
                (_deviceID == messagePart.DeviceID))
            {
                // Duration makes the gap absolute, so the order of the two parts does not matter.
                // Days < 1 accepts gaps under 24 hours: 23 h 59 min gives Days 0 and fits, while
                // exactly 24 h gives Days 1 and does not.
                TimeSpan span = _timeStamp.Subtract(messagePart.TimeStamp).Duration();
                return span.Days < 1;
            }
            return false;
        }
        #endregion

        /// <summary>
        /// An exception from Equals becomes false here and true in the != operator.
        /// </summary>
        public static bool operator ==(SMSMessagePart part1, SMSMessagePart part2)
        {
            try
            {
                // A null left side is equal only to another null.
                if (Object.Equals(null, part1))
                    return Object.Equals(null, part2);
                return part1.Equals(part2);
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool operator !=(SMSMessagePart part1, SMSMessagePart part2)
        {
            try
            {
                // In the same way, a null left side differs from everything but another null.
                if (Object.Equals(null, part1))
                    return !Object.Equals(null, part2);
                return !(part1.Equals(part2));
            }
            catch (Exception)
            {
                return true;
            }
        }

        /// <summary>
        /// "obj is SMSMessagePart" is false for null, so Equals(null) returns false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is SMSMessagePart))
                return false;

            SMSMessagePart smo = (SMSMessagePart)obj;
            // The branch depends on the argument's PDU. A non-empty PDU, or a null one (null
            // differs from ""), reduces the test to PDU equality, so two parts from the
            // parameterless constructor compare equal. Only an empty-string PDU falls through to
            // the field-by-field comparison, which leaves out IsRead.
            if (smo._pdu != "")
            {
                return (_pdu == smo._pdu);
            }
            return ((_memory == smo._memory)
            && (_memoryIndex == smo._memoryIndex)
            && (_memoryMessageStatus == smo._memoryMessageStatus)
            && (_messagePartNumber == smo._messagePartNumber)
            && (_concatenationID == smo._concatenationID)
            && (_concatenationCount == smo._concatenationCount)
            && (_deviceID == smo._deviceID)
            && (_pdu == smo._pdu)
            && (_timeStamp == smo._timeStamp)
            && (_phoneNumber == smo._phoneNumber)
            && (_text == smo._text)
            && (_serviceCenterNumber == smo._serviceCenterNumber));
        }

        // override object.GetHashCode
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
