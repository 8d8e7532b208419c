using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using LanriNia.Communicator.GSM;
using LanriNia.Communicator.GSMContracts;
using Xunit;

namespace Tests.GSM
{
    /// <summary>
    /// The engine's message rules, through its own (internal) AT response and PDU classes.
    /// </summary>
    public class EngineTests
    {
        private static readonly Assembly Engine = typeof(SMSMessagePart).Assembly;

        private static object Create(string typeName, params object[] args)
        {
            return Activator.CreateInstance(Engine.GetType(typeName, true), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, args, null);
        }

        private static object Call(object target, string method, params object[] args)
        {
            Type type = target as Type ?? target.GetType();
            return type.GetMethod(method, BindingFlags.Static | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .Invoke(target is Type ? null : target, args);
        }

        [Fact]
        public void ListedMessagesAreReadFromTheModemReply()
        {
            object response = Create("LanriNia.Communicator.GSM.ATLib.ListMessagesResponse");
            Call(response, "Parse", new object[] { new[]
            {
                "+CMGL: 1,1,,22",
                "06917409001200040A91742143658700002130115141354005E8329BFD06",
                "+CMGL: 4,0,,27",
                "06917409001200440A9174214365870008213011514135400A0500032A0201004800E6",
            } });
            var messages = (List<SMSMessagePart>)response.GetType().GetProperty("Messages").GetValue(response);

            Assert.Equal(2, messages.Count);
            SMSMessagePart plain = messages[0];
            Assert.Equal(1, plain.MemoryIndex);
            Assert.Equal("+4712345678", plain.PhoneNumber);
            Assert.Equal("hello", plain.Text);
            Assert.Equal("+4790002100", plain.ServiceCenterNumber);
            Assert.Equal(new DateTime(2012, 3, 11, 15, 14, 53), plain.TimeStamp);
            Assert.Equal(1, plain.ConcatenationCount);

            SMSMessagePart part = messages[1];
            Assert.Equal("Hæ", part.Text);
            Assert.Equal(0x2A, part.ConcatenationID);
            Assert.Equal(2, part.ConcatenationCount);
            Assert.Equal(1, part.MessagePartNumber);
        }

        [Fact]
        public void PhonebookMemoriesAreReadFromTheModemReply()
        {
            object response = Create("LanriNia.Communicator.GSM.ATLib.GetAvailableContactsMemoriesResponse");
            Call(response, "Parse", new object[] { new[] { "+CPBS: (\"SM\",\"ME\")" } });
            var memories = (IEnumerator<string>)response.GetType().GetProperty("Memories").GetValue(response);

            var names = new List<string>();
            while (memories.MoveNext()) names.Add(memories.Current);
            Assert.Equal(new[] { "SM", "ME" }, names);
        }

        // With autosave on, a message put into a folder is saved at once in the folder the store was
        // loaded from.
        [Fact]
        public void MessageAddedToAFolderIsSavedWhereTheStoreWasLoadedFrom()
        {
            string folder = Path.Combine(Path.GetTempPath(), "Tests.GSM", Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(folder);
            var store = new MessageStore(true);
            store.Load(folder);

            store.AddMessageToFolder(FolderType.Drafts, "See you at eight", "+4712345678");

            // Loading it again, as the plug-in does at its next start, leaves the saved folder as it is.
            new MessageStore(true).Load(folder);
            var saved = new MessageStore(false);
            saved.Load(folder);
            Assert.Equal(0, saved.Count(FolderType.Inbox));
            Assert.Equal(1, saved.Count(FolderType.Drafts));
            Assert.Equal("See you at eight", saved.GetMessageInFolderByIndex(FolderType.Drafts, 0).Text);
        }

        // A folder whose file cannot be written (here a directory stands in its place) does not
        // keep the folders after it from being saved.
        [Fact]
        public void FoldersAfterOneThatCannotBeWrittenAreStillSaved()
        {
            string folder = Path.Combine(Path.GetTempPath(), "Tests.GSM", Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(folder + "Inbox.xml");
            var store = new MessageStore(false);
            store.AddMessageToFolder(FolderType.Drafts, "See you at eight", "+4712345678");

            store.Save(folder);

            var saved = new MessageStore(false);
            saved.Load(folder);
            Assert.Equal(1, saved.Count(FolderType.Drafts));
        }

        // A sender such as an operator shows a name, packed as 7-bit text in the address field.
        [Fact]
        public void AlphanumericSenderIsReadAsItsName()
        {
            var part = (SMSMessagePart)Create("LanriNia.Communicator.GSM.SMSMessagePart",
                "06917409001200040DD0D432BBEC7ECB0100002130115141354005E8329BFD06");

            Assert.Equal("Telenor", part.PhoneNumber);
            Assert.Equal("hello", part.Text);
        }

        [Fact]
        public void LongTextIsSentAsConcatenatedSevenBitParts()
        {
            string text = string.Concat(Enumerable.Repeat("Meet me at 7 [gate] {B}? ", 8));
            object message = Create("LanriNia.Communicator.GSM.PDU.SevenBitMessage");
            message.GetType().GetProperty("UnicodeEncodedMessage").SetValue(message, text);
            int count = (int)message.GetType().GetProperty("MessagePartCount").GetValue(message);
            Type creator = Engine.GetType("LanriNia.Communicator.GSM.PDU.PDUCreator", true);

            string received = "";
            for (byte index = 1; index <= count; index++)
            {
                string pdu = (string)Call(creator, "ComposePDUSubmit", false, message, false, (byte)0, "+4712345678", (byte)9, (byte)count, index);
                var part = (SMSMessagePart)Create("LanriNia.Communicator.GSM.SMSMessagePart", pdu);
                Assert.Equal("+4712345678", part.PhoneNumber);
                Assert.Equal(index, part.MessagePartNumber);
                Assert.Equal(count, part.ConcatenationCount);
                received += part.Text;
            }

            Assert.Equal(2, count);
            Assert.Equal(text, received);
        }
    }
}
