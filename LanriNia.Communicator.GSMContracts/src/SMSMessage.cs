/*
 * Gives SMSMessage XML serialization by delegating IXmlSerializable to extension methods that work
 * on any IRestorableSMSMessage under a caller-chosen root element name. The writer emits a Version
 * attribute and six child elements in a fixed order, and the reader consumes them in that same
 * order, so both sides must change together.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Diagnostics.CodeAnalysis;

using LanriNia.Communicator.GSMContracts.Utils;

namespace LanriNia.Communicator.GSMContracts
{
    /// <summary>
    /// Serialization class for the SMSMessage structure.
    /// </summary>
    public class SMSMessage : IRestorableSMSMessage, ISMSMessage, IXmlSerializable
    {
        /// <summary>
        /// Root element name for both reading and writing; data written under one name cannot be
        /// read back under another.
        /// </summary>
        private const string MessageTag = "SMSMessage";

        public string Text { get; set; }
        public string PhoneNumber { get; set; }
        public bool IsRead { get; set; }
        public DateTime TimeStamp { get; set; }
        public string ID { get; set; }
        public FolderType OriginFolder { get; set; }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            this.ReadMessageFromXml(reader, MessageTag);
        }

        public void WriteXml(XmlWriter writer)
        {
            this.WriteMessageToXml(writer, MessageTag);
        }
    }

    public static class SMSMessageXmlSerializer
    {
        private const string TextXmlTag = "Text";
        private const string PhoneNumberXmlTag = "PhoneNumber";
        private const string TimeStampTag = "TimeStamp";
        private const string OriginFolderTag = "OriginFolder";
        private const string IdTag = "ID";
        private const string XmlVersionAttribute = "Version";
        private const string XmlVerion = "1.0";
        private const string IsReadTag = "IsRead";

        /// <summary>
        /// Writes this SMSMessage to the designated XmlWriter. Assumes that the writer has already had the call
        /// to WriteStartDocument() already called.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="writer"></param>
        /// <param name="messageTypeTag"></param>
        public static void WriteMessageToXml(this IRestorableSMSMessage message, XmlWriter writer, string messageTypeTag)
        {
            writer.WriteStartElement(messageTypeTag);
            // The reader never checks this attribute; ReadStartElement passes over attributes.
            writer.WriteAttributeString(XmlVersionAttribute, XmlVerion);
            writer.WriteElementString(PhoneNumberXmlTag, message.PhoneNumber);
            writer.WriteElementString(TextXmlTag, Xml.RemoveIllegalXMLChars(message.Text));
            // Invariant formatting keeps the written timestamp and folder independent of the
            // machine's culture, matching the invariant parse tried first when reading.
            writer.WriteElementString(TimeStampTag, message.TimeStamp.ToString(System.Globalization.DateTimeFormatInfo.InvariantInfo));
            writer.WriteElementString(OriginFolderTag, ((int) message.OriginFolder).ToString(System.Globalization.CultureInfo.InvariantCulture));
            writer.WriteElementString(IdTag, message.ID);
            // bool.ToString gives "True" or "False", which GetMessageReadStatus parses back.
            writer.WriteElementString(IsReadTag, message.IsRead.ToString(System.Globalization.CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }

        /// <summary>
        /// Reads this SMSMessage from the designated XmlReader. Assumes that the reader has already had the call
        /// to ReadStartDocument() called.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="reader"></param>
        /// <param name="messageTypeTag"></param>
        public static void ReadMessageFromXml(this IRestorableSMSMessage message, XmlReader reader, string messageTypeTag)
        {
            // ReadElementString throws XmlException if the next element has a different name, so
            // the elements must arrive in exactly the written order; only a missing IsRead is
            // tolerated.
            reader.ReadStartElement(messageTypeTag);
            message.PhoneNumber = reader.ReadElementString(PhoneNumberXmlTag);
            message.Text = reader.ReadElementString(TextXmlTag);
            var tempDateTime = reader.ReadElementString(TimeStampTag);
            try
            {
                var timestamp = Convert.ToDateTime(tempDateTime, System.Globalization.DateTimeFormatInfo.InvariantInfo);
                // Rebuilding from Ticks keeps the clock reading unchanged and labels it Local
                // without any time-zone conversion.
                message.TimeStamp = new DateTime(timestamp.Ticks, DateTimeKind.Local);
            }
            catch
            {
                // Fallback for timestamps the invariant parse rejects: try the current culture,
                // and if that fails too store MinValue instead of aborting the whole read.
                try
                {
                    message.TimeStamp = Convert.ToDateTime(tempDateTime);
                }
                catch
                {
                    message.TimeStamp = DateTime.MinValue;
                }
            }
            // Convert.ToInt32 parses with the current culture and throws on non-numeric text; any
            // integer is cast to FolderType without checking that it names a defined member.
            message.OriginFolder = (FolderType)Convert.ToInt32(reader.ReadElementString(OriginFolderTag));
            message.ID = reader.ReadElementString(IdTag);
            message.IsRead = GetMessageReadStatus(reader);
            reader.ReadEndElement();
        }

        /// <summary>
        /// Returns false when IsRead is missing (the XmlException is caught), empty, whitespace or
        /// not a boolean word; "TRUE" yields true, while "1" yields false because TryParse fails
        /// and leaves isRead false.
        /// </summary>
        private static bool GetMessageReadStatus(XmlReader reader)
        {
            string isReadMessage;
            try
            {
                isReadMessage = reader.ReadElementString(IsReadTag);
            }
            catch (XmlException)
            {
                return false;
            }
            if (string.IsNullOrWhiteSpace(isReadMessage))
            {
                return false;
            }
            bool isRead;
            bool.TryParse(isReadMessage, out isRead);
            return isRead;
        }
    }
}
