// Replacement for the EMMESSAGELib e-mail message objects: a message with its recipients and attachments, as its reader uses them.
namespace EMMESSAGELib
{
    using System.Collections.Generic;
    using System.IO;

    public class EMMSGMessage
    {
        public EMMSGMessage()
        {
            BodyText = Subject = Date = From = FromAddr = Headers = string.Empty;
            Recipients = new EMMSGRecipients();
            Attachments = new EMMSGAttachments();
        }

        public string BodyText { get; set; }
        public string Subject { get; set; }
        /// <summary>The date as the message header holds it (RFC 2822).</summary>
        public string Date { get; set; }
        public string From { get; set; }
        public string FromAddr { get; set; }
        /// <summary>The raw header lines, one a line.</summary>
        public string Headers { get; set; }
        public object Recipients { get; set; }
        public object Attachments { get; set; }
    }

    public class EMMSGRecipients : List<EMMSGRecipient>
    {
    }

    public class EMMSGRecipient
    {
        public string Name { get; set; }
        public string Address { get; set; }
        /// <summary>The kind of recipient: 1 To, 2 Cc, 3 Bcc.</summary>
        public int Type { get; set; }
    }

    public class EMMSGAttachments : List<EMMSGAttachment>
    {
    }

    public class EMMSGAttachment
    {
        public string FileName { get; set; }
        public byte[] Data { get; set; }

        public int Size
        {
            get { return Data == null ? 0 : Data.Length; }
        }

        /// <summary>Writes the attachment's content to the file; flags 1 overwrites an existing file.</summary>
        public void Save(string path, int flags)
        {
            if ((flags & 0x01) == 0 && File.Exists(path))
                throw new IOException("The file exists: " + path);
            File.WriteAllBytes(path, Data ?? new byte[0]);
        }
    }
}
