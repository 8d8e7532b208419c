/*
 * Keeps an in-memory list of SMS messages for one FolderType and raises FolderChanged with that
 * type after most changes, so an owner can react. Messages added through Add are placed by
 * timestamp. Incoming device message parts are merged into an existing DeviceOriginatedSMSMessage
 * group when one Fits them; otherwise they start a new group. Save and Load write and read a
 * per-type XML file through WriteXml and ReadXml. Load first calls UnDotfuscateFolder to rename a
 * single-letter file to the full type name, and it returns a new Folder rather than filling the
 * current one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using LanriNia.Communicator.GSMContracts;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace LanriNia.Communicator.GSM
{
    public class Folder : IXmlSerializable
    {

        /// <summary>
        /// Every file name is folderPath, then a type string, then this suffix, joined by plain
        /// concatenation, so callers must pass folderPath with its trailing separator.
        /// </summary>
        private const string FileSuffix = ".xml";

        private FolderType _type;
        /// <summary>
        /// GetAllMessages hands out this same list, so changes made through it bypass FolderChanged
        /// and the timestamp ordering done by Add.
        /// </summary>
        private List<ISMSMessage> _messages;

        /// <summary>
        /// Raised with _type after Add, Remove, RemoveAt, Replace, Clear and a successful Load;
        /// UpdateMessage and ReadXml never raise it.
        /// </summary>
        internal event FolderChangedHandler FolderChanged;

        public Folder()
        {
            // Inbox is only a default; ReadXml overwrites _type from the file's FolderType
            // attribute.
            _type = FolderType.Inbox;
            _messages = new List<ISMSMessage>();
        }

        internal Folder(FolderType type)
        {
            _type = type;
            _messages = new List<ISMSMessage>();
        }
        #region New Message System

        public ISMSMessage this[int index]
        {
            get { return _messages[index]; }
        }

        public int Count
        {
            get { return _messages.Count; }
        }

        /// <summary>
        /// index ends one past the last entry whose timestamp is later than the new one. For
        /// example, with [10:05, 10:03, 10:01] and a new 10:02, entries 0 and 1 are later, so index
        /// is 2 and the list becomes [10:05, 10:03, 10:02, 10:01]. An empty list gives index 0.
        /// Equal timestamps do not count as later, so with [10:05, 10:02] a new 10:02 lands at
        /// index 1, before the existing one.
        /// </summary>
        public void Add(ISMSMessage message)
        {
            int index = 0;

            for (int i = 0; i < _messages.Count; i++)
            {
                if (_messages[i].TimeStamp > message.TimeStamp)
                {
                    index = i + 1;
                }
            }

            _messages.Insert(index, message);

            if (FolderChanged != null)
            {
                FolderChanged(_type);
            }
        }

        public IEnumerator<ISMSMessage> GetEnumerator()
        {
            return _messages.GetEnumerator();
        }


        /// <summary>
        /// Only DeviceOriginatedSMSMessage entries are searched. The first group that Contains the
        /// part wins, and null means no group holds it.
        /// </summary>
        public DeviceOriginatedSMSMessage GetWholeMessageOfMessagePart(SMSMessagePart messagePart)
        {
            DeviceOriginatedSMSMessage doMessage;
            foreach (ISMSMessage message in _messages)
            {
                if (message is DeviceOriginatedSMSMessage)
                {
                    doMessage = (DeviceOriginatedSMSMessage)message;
                    if (doMessage.Contains(messagePart))
                    {
                        return doMessage;
                    }
                }
            }

            return null;
        }
        #endregion

        /// <summary>
        /// One pass does two jobs: it computes the timestamp insertion index the same way as the
        /// public Add, and it looks for the first group that Fits the part. Once a fitting group is
        /// found, the method returns there whether or not the part was added. A part that is
        /// already contained, or whose MessagePartNumber is already taken, is dropped silently and
        /// raises no event. Only when no group fits is a new group built and inserted at the index
        /// from the full scan.
        /// </summary>
        internal void Add(SMSMessagePart messagePart)
        {
            int index = 0;
            for (int s = 0; s < _messages.Count; s++)
            {
                ISMSMessage sms = _messages[s];
                if (sms.TimeStamp > messagePart.TimeStamp)
                {
                    index = s + 1;
                }

                if (sms is DeviceOriginatedSMSMessage)
                {
                    DeviceOriginatedSMSMessage doSMS = (DeviceOriginatedSMSMessage)sms;
                    if (doSMS.Fits(messagePart))
                    {
                        // Check whether 2 equal message parts now throws an exception
                        if (!doSMS.Contains(messagePart) && !doSMS.ContainsPart(messagePart.MessagePartNumber))
                        {
                            doSMS.Add(messagePart);

                            if (FolderChanged != null)
                            {
                                FolderChanged(_type);
                            }
                        }
                        return;
                    }
                }
            }

            DeviceOriginatedSMSMessage message = new DeviceOriginatedSMSMessage();
            message.Add(messagePart);
            _messages.Insert(index, message);

            if (FolderChanged != null)
            {
                FolderChanged(_type);
            }
        }

        /// <summary>
        /// Stops at the first group that Fits the part. If that group contains the part, the part
        /// is removed, and the group is dropped from the folder once it is Empty. It returns true
        /// and raises FolderChanged even when the fitting group did not contain the part; false
        /// only means no group fits.
        /// </summary>
        internal bool Remove(SMSMessagePart messagePart)
        {
            foreach (ISMSMessage sms in _messages)
            {
                if (sms is DeviceOriginatedSMSMessage)
                {
                    DeviceOriginatedSMSMessage doSMS = (DeviceOriginatedSMSMessage)sms;
                    if (doSMS.Fits(messagePart))
                    {
                        if (doSMS.Contains(messagePart))
                        {
                            doSMS.Remove(messagePart);

                            if (doSMS.Empty)
                            {
                                _messages.Remove(doSMS);
                            }
                        }

                        if (FolderChanged != null)
                        {
                            FolderChanged(_type);
                        }

                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// FolderChanged is raised even when the message was not in the list and List.Remove did
        /// nothing.
        /// </summary>
        internal void Remove(ISMSMessage message)
        {
            _messages.Remove(message);

            if (FolderChanged != null)
            {
                FolderChanged(_type);
            }
        }
        #region New Message System

        /// <summary>
        /// An invalid index throws from RemoveAt before the event is raised.
        /// </summary>
        public void RemoveAt(int index)
        {
            _messages.RemoveAt(index);

            if (FolderChanged != null)
            {
                FolderChanged(_type);
            }
        }

        /// <summary>
        /// Matches by ID across every message type and returns -1 when none matches.
        /// </summary>
        public int GetIndex(string id)
        {
            return _messages.FindIndex((ISMSMessage m) => m.ID == id);
        }

        /// <summary>
        /// Only UserOriginatedSMSMessage entries are compared, and only by ID, not by reference.
        /// </summary>
        internal bool Contains(UserOriginatedSMSMessage userMessage)
        {
            UserOriginatedSMSMessage uoMessage;
            foreach (ISMSMessage message in _messages)
            {
                if (message is UserOriginatedSMSMessage)
                {
                    uoMessage = (UserOriginatedSMSMessage)message;
                    if (uoMessage.ID == userMessage.ID)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        internal bool Contains(SMSMessagePart messagePart)
        {
            DeviceOriginatedSMSMessage doMessage;
            foreach (ISMSMessage message in _messages)
            {
                if (message is DeviceOriginatedSMSMessage)
                {
                    doMessage = (DeviceOriginatedSMSMessage)message;
                    if (doMessage.Contains(messagePart))
                    {
                        return true;
                    }
                }
            }

            return false;
        }
        #endregion

        /// <summary>
        /// Matches any message type by equal TimeStamp and PhoneNumber, not by reference or ID.
        /// UpdateMessage uses the same key to find its target.
        /// </summary>
        public bool Contains(ISMSMessage message)
        {
            ISMSMessage sms;
            for (var i = 0; i < _messages.Count; i++)
            {
                sms = _messages[i];
                if (sms.TimeStamp == message.TimeStamp && sms.PhoneNumber == message.PhoneNumber)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Copies only the ID onto the first message matching on TimeStamp and PhoneNumber. It does
        /// nothing when none matches and raises no event.
        /// </summary>
        public void UpdateMessage(ISMSMessage message)
        {
            ISMSMessage sms;
            for (var i = 0; i < _messages.Count; i++)
            {
                sms = _messages[i];
                if (sms.TimeStamp == message.TimeStamp && sms.PhoneNumber == message.PhoneNumber)
                {
                    sms.ID = message.ID;
                    break;
                }
            }
        }

        internal FolderType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public UserOriginatedSMSMessage[] GetUserOriginatedMessages()
        {
            List<UserOriginatedSMSMessage> uoMessages = new List<UserOriginatedSMSMessage>();
            foreach (ISMSMessage sms in _messages)
            {
                if (sms is UserOriginatedSMSMessage)
                {
                    uoMessages.Add((UserOriginatedSMSMessage)sms);
                }
            }

            return uoMessages.ToArray();
        }

        /// <summary>
        /// Flattens the parts of every device-originated group, in list order; user-originated and
        /// plain messages add nothing.
        /// </summary>
        public List<SMSMessagePart> GetDeviceOriginatedMessageParts()
        {
            List<SMSMessagePart> parts = new List<SMSMessagePart>();
            foreach (ISMSMessage sms in _messages)
            {
                if (sms is DeviceOriginatedSMSMessage)
                {
                    DeviceOriginatedSMSMessage doMessage = (DeviceOriginatedSMSMessage)sms;
                    foreach (SMSMessagePart part in doMessage)
                    {
                        parts.Add(part);
                    }
                }
            }

            return parts;
        }

        /// <summary>
        /// Same flattening, but it keeps only groups whose DeviceID equals the device's
        /// SerialNumber.
        /// </summary>
        public List<SMSMessagePart> GetDeviceOriginatedMessageParts(GSMDeviceInfo filterDevice)
        {
            List<SMSMessagePart> parts = new List<SMSMessagePart>();
            foreach (ISMSMessage sms in _messages)
            {
                if (sms is DeviceOriginatedSMSMessage)
                {
                    DeviceOriginatedSMSMessage doMessage = (DeviceOriginatedSMSMessage)sms;
                    if (doMessage.DeviceID == filterDevice.SerialNumber)
                    {
                        foreach (SMSMessagePart part in doMessage)
                        {
                            parts.Add(part);
                        }
                    }
                }
            }

            return parts;
        }

        /// <summary>
        /// Case-insensitive, and it accepts both full names and the letters "a" to "g" written by
        /// FolderTypeToDotfuscatedString; any other text falls back to Inbox. A null argument, as
        /// when ReadXml finds no FolderType attribute, throws at ToLower.
        /// </summary>
        private FolderType StringToFolderType(string type)
        {
            switch (type.ToLower())
            {
                case "a":
                case "inbox":
                    return FolderType.Inbox;
                case "b":
                case "outbox":
                    return FolderType.Outbox;
                case "c":
                case "sent":
                    return FolderType.Sent;
                case "d":
                case "drafts":
                    return FolderType.Drafts;
                case "e":
                case "deleted":
                    return FolderType.Deleted;
                case "f":
                case "sync":
                    return FolderType.Sync;
                case "g":
                case "deletedcompletely":
                    return FolderType.DeletedCompletely;
                default:
                    return FolderType.Inbox;
            }
        }

        /// <summary>
        /// These names are the ones StringToFolderType reads back and the ones used in file names.
        /// An unlisted value gives "", which makes the file name just folderPath plus ".xml".
        /// </summary>
        private String FolderTypeToString(FolderType type)
        {
            switch (type)
            {
                case FolderType.Inbox:
                    return "Inbox";
                case FolderType.Outbox:
                    return "Outbox";
                case FolderType.Sent:
                    return "Sent";
                case FolderType.Drafts:
                    return "Drafts";
                case FolderType.Deleted:
                    return "Deleted";
                case FolderType.Sync:
                    return "Sync";
                case FolderType.DeletedCompletely:
                    return "DeletedCompletely";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Letter codes matching the single-letter cases in StringToFolderType, used only to build
        /// the alternate file name checked by UnDotfuscateFolder.
        /// </summary>
        private String FolderTypeToDotfuscatedString(FolderType type)
        {
            switch (type)
            {
                case FolderType.Inbox:
                    return "a";
                case FolderType.Outbox:
                    return "b";
                case FolderType.Sent:
                    return "c";
                case FolderType.Drafts:
                    return "d";
                case FolderType.Deleted:
                    return "e";
                case FolderType.Sync:
                    return "f";
                case FolderType.DeletedCompletely:
                    return "g";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Nothing happens when the letter-named file is absent. If it exists and the full-named
        /// file does not, it is renamed. If both exist, the letter file replaces the full-named
        /// file only when it was written later; otherwise both stay as they are.
        /// </summary>
        public void UnDotfuscateFolder(String folderPath)
        {
            String dotfuscatedFilePath = folderPath + this.FolderTypeToDotfuscatedString(_type) + FileSuffix;
            String filePath = folderPath + this.FolderTypeToString(_type) + FileSuffix;

            System.IO.FileInfo dotfuscatedFileInfo = new System.IO.FileInfo(dotfuscatedFilePath);

            System.IO.FileInfo fileInfo = new System.IO.FileInfo(filePath);

            if (dotfuscatedFileInfo.Exists == true)
            {
                if (fileInfo.Exists == false)
                {
                    dotfuscatedFileInfo.MoveTo(filePath);
                }
                else if (fileInfo.LastWriteTime < dotfuscatedFileInfo.LastWriteTime)
                {
                    fileInfo.Delete();
                    dotfuscatedFileInfo.MoveTo(filePath);
                }
            }
        }


        /// <summary>
        /// Returns an empty Folder of this folder's type when the file is missing or when reading
        /// throws for any reason. Otherwise it returns a fresh Folder whose type comes from the
        /// file's attribute. This instance's own messages are never touched. FolderChanged fires
        /// for this instance's subscribers with this instance's type, while the returned folder
        /// starts with no subscribers.
        /// </summary>
        public Folder Load(string folderPath)
        {
            this.UnDotfuscateFolder(folderPath);

            String filePath = folderPath + FolderTypeToString(_type) + FileSuffix;

            if (!System.IO.File.Exists(filePath))
            {
                return new Folder(_type);
            }

            Folder folder = new Folder();

            try
            {
                using (System.Xml.XmlTextReader xmlTextReader = new System.Xml.XmlTextReader(filePath))
                {
                    // With no resolver, external DTDs and entities referenced by the file are not
                    // fetched.
                    xmlTextReader.XmlResolver = null;
                    // Dropping whitespace nodes lets the reader.Name checks in ReadXml land on
                    // elements rather than on the text between them.
                    xmlTextReader.WhitespaceHandling = WhitespaceHandling.None;

                    // This moves to the outer Folder element that Save writes; ReadXml then
                    // descends to the inner Folder element that WriteXml wrote.
                    xmlTextReader.ReadToDescendant("Folder");
                    if (xmlTextReader.EOF == false)
                    {
                        folder.ReadXml(xmlTextReader);
                    }
                    xmlTextReader.Close();
                }
            }
            catch
            {
                return new Folder(_type);
            }

            if (FolderChanged != null)
            {
                FolderChanged(_type);
            }

            return folder;
        }

        public void Save(string folderPath)
        {
            String filePath = folderPath + FolderTypeToString(_type) + FileSuffix;

            // UTF-16 output, and any existing file at the path is overwritten.
            using (XmlTextWriter tw = new XmlTextWriter(filePath, System.Text.Encoding.Unicode))
            {
                tw.WriteStartDocument();
                // This is an outer wrapper. WriteXml writes its own Folder element inside it, so
                // the file holds nested Folder elements, which is the shape Load and ReadXml
                // expect.
                tw.WriteStartElement("Folder");
                this.WriteXml(tw);
                tw.WriteEndElement();
                tw.WriteEndDocument();

                tw.Close();
            }
        }

        #region IXmlSerializable Members

        /// <summary>
        /// Writes this folder to a given XmlWriter.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            // Layout is Folder[FolderType] > Messages[Count] > one Message[MessageType] per entry,
            // with each message's own XML inside. ReadXml uses Count to know how many Message
            // elements to read.
            writer.WriteStartElement("Folder");
            writer.WriteAttributeString("FolderType", FolderTypeToString(_type));

            writer.WriteStartElement("Messages");
            writer.WriteAttributeString("Count", _messages.Count.ToString());

            // The foreach casts each entry to IXmlSerializable, so an entry that does not
            // implement it throws InvalidCastException.
            foreach (IXmlSerializable message in _messages)
            {
                writer.WriteStartElement("Message");
                // These MessageType strings must match the ones ReadXml compares against, or
                // entries come back as plain SMSMessage.
                if (message is UserOriginatedSMSMessage)
                {
                    writer.WriteAttributeString("MessageType", "UserOriginatedSMSMessage");
                }
                else if (message is DeviceOriginatedSMSMessage)
                {
                    writer.WriteAttributeString("MessageType", "DeviceOriginatedSMSMessage");
                }
                else
                {
                    writer.WriteAttributeString("MessageType", "SMSMessage");
                }
                message.WriteXml(writer);
                writer.WriteEndElement();
            }

            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        /// <summary>
        /// Reads a serialized representation of a Folder from a given XmlReader
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            // Existing messages are discarded first, so reading replaces the contents instead of
            // appending to them.
            _messages.Clear();

            reader.ReadToDescendant("Folder");

            if (reader.Name == "Folder")
            {
                string folderType = reader.GetAttribute("FolderType");

                _type = StringToFolderType(folderType);
                reader.ReadStartElement("Folder");

                if (reader.Name == "Messages")
                {
                    // A missing Count attribute converts to 0, so no messages are read.
                    int count = Convert.ToInt32(reader.GetAttribute("Count"));
                    reader.ReadStartElement("Messages");
                    if (count > 0)
                    {
                        // If the current node is not a Message element, that iteration consumes
                        // nothing, so every remaining iteration sees the same node and also skips.
                        for (int i = 0; i < count; i++)
                        {
                            if (reader.Name == "Message")
                            {
                                String messageType = reader.GetAttribute("MessageType");
                                reader.ReadStartElement("Message");

                                if (messageType == "UserOriginatedSMSMessage")
                                {
                                    UserOriginatedSMSMessage message = new UserOriginatedSMSMessage();
                                    message.ReadXml(reader);
                                    _messages.Add(message);
                                }
                                else if (messageType == "DeviceOriginatedSMSMessage")
                                {
                                    DeviceOriginatedSMSMessage message = new DeviceOriginatedSMSMessage();
                                    message.ReadXml(reader);
                                    _messages.Add(message);
                                }
                                else
                                {
                                    SMSMessage message = new SMSMessage();
                                    message.ReadXml(reader);
                                    _messages.Add(message);
                                }

                                // Assumes the message's ReadXml leaves the reader on this Message
                                // end tag.
                                reader.ReadEndElement();
                            }
                        }
                        reader.ReadEndElement();
                    }
                }
                reader.ReadEndElement();
            }
        }
        #endregion

        #region IXmlSerializable Members

        /// <summary>
        /// Returning null is the value IXmlSerializable expects when no schema is supplied.
        /// </summary>
        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }

        #endregion

        /// <summary>
        /// Keeps the position of the replaced entry. An out-of-range index throws before the event
        /// is raised.
        /// </summary>
        internal void Replace(int index, ISMSMessage message)
        {
            _messages.RemoveAt(index);
            _messages.Insert(index, message);

            if(FolderChanged != null)
            {
                FolderChanged(_type);
            }
        }

        internal void Clear()
        {
            // The event is raised even when the folder was already empty.
            _messages.Clear();

            if(FolderChanged != null)
            {
                FolderChanged(_type);
            }
        }

        #region New Message System

        /// <summary>
        /// Returns all message objects.
        /// </summary>
        public List<ISMSMessage> GetAllMessages()
        {
            // This is the live list, not a copy.
            return _messages;
        }
        #endregion
    }
}
