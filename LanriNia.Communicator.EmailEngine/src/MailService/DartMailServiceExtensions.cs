/*
 * Converts messages between the POP/MIME library's types and the engine's Message records, in both
 * directions. On the incoming side, ToEngineMessage gathers the body, subject, recipients,
 * attachments and date through separate helpers. Most of these helpers catch ArgumentException and
 * return an empty or current value, so one unreadable field does not fail the whole conversion.
 * Attachments and inline parts are written to the system temp folder while converting. If one file
 * fails, it is logged and skipped. On the outgoing side, ToDartMessage builds a MessageStream from
 * the engine message's text, the typed recipients and the attachment file paths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using mshtml;
using LanriNia.Communicator.EmailEngine.Dart;
using LanriNia.Communicator.EmailEngine.MailStore;
using LanriNia.Communicator.EmailEngine.Utilities;
using LanriNia.Communicator.Logging;

namespace LanriNia.Communicator.EmailEngine.MailService
{
    public static class DartMailServiceExtensions
    {
        /// <summary>
        /// Every converted message is filed as an inbox message, and the server's Uid is kept in
        /// MsgServerID. Converting has a side effect: attachment files are saved to the temp
        /// folder.
        /// </summary>
        public static Message ToEngineMessage(this PopMessage dartMessage, string account)
        {
            return new Message
            {
                Body = ParseMessageBody(dartMessage),
                Subject = ParseMessageSubject(dartMessage),
                Type = (int)FOLDER_TYPES.FT_INBOX,
                MessageRecipients = GetRecipients(dartMessage),
                MsgServerID = dartMessage.Uid,
                Account = account,
                Attachments = GetAttachments(dartMessage),
                Date = GetDate(dartMessage)
            };
        }

        /// <summary>
        /// An ArgumentException raised while reading or parsing the Date header yields the current
        /// local time instead.
        /// </summary>
        private static DateTime GetDate(PopMessage dartMessage)
        {
            try
            {
                return Helpers.GetRfc2822DateOrCurrentDate(dartMessage.Message.Date);
            }
            catch (ArgumentException)
            {
                return DateTime.Now;
            }
        }

        /// <summary>
        /// Builds an outgoing Dart message. Recipients of type RT_SENDER are not copied; the sender
        /// comes only from fromAddress and userName.
        /// </summary>
        public static MessageStream ToDartMessage(this Message engineMessage, string fromAddress, string userName, string encoding)
        {
            var dartMessage = new MessageStream();
            dartMessage.Charset = encoding;
            dartMessage.Subject = engineMessage.Subject;
            dartMessage.Text = engineMessage.Body;

            // The sender is built only from the two arguments; the userName becomes the display
            // name of fromAddress.
            dartMessage.From = new MailAddress(fromAddress)
                                   {
                                       Friendly = userName
                                   };

            FillDartMessageRecipients(engineMessage, dartMessage);

            // Attachments are added by path, so each FullPath (the source file or the default
            // store path) must point to a readable file when the message is built.
            foreach (var attachment in engineMessage.Attachments)
            {
                dartMessage.Attachments.Add(attachment.FullPath);
            }

            return dartMessage;
        }

        /// <summary>
        /// An ArgumentException while reading the subject gives an empty subject rather than
        /// failing the conversion.
        /// </summary>
        private static string ParseMessageSubject(PopMessage dartMessage)
        {
            try
            {
                return dartMessage.Message.Subject;
            }
            catch (ArgumentException)
            {
                return String.Empty;
            }
        }

        /// <summary>
        /// Recipients are added in the order sender, To, CC, BCC. An ArgumentException at any stage
        /// discards the whole list and returns an empty one.
        /// </summary>
        private static List<MessageRecipient> GetRecipients(MessageBase dartMessage)
        {
            try
            {
                var mrl = new List<MessageRecipient>();
                // The single From address is wrapped in a one-item collection so that the sender
                // goes through the same mapping as the other lists.
                mrl.AddRange(GetRecipientsByType(new MailAddresses(){ dartMessage.Message.From }, RECIPIENT_TYPE.RT_SENDER));
                mrl.AddRange(GetRecipientsByType(dartMessage.Message.To, RECIPIENT_TYPE.RT_NORMAL));
                mrl.AddRange(GetRecipientsByType(dartMessage.Message.CC, RECIPIENT_TYPE.RT_CC));
                mrl.AddRange(GetRecipientsByType(dartMessage.Message.BCC, RECIPIENT_TYPE.RT_BCC));
                return mrl;
            }
            catch (ArgumentException)
            {
                return new List<MessageRecipient>();
            }
        }

        private static IEnumerable<MessageRecipient> GetRecipientsByType(MailAddresses mailAddresses, RECIPIENT_TYPE recipientType)
        {
            return mailAddresses.Cast<MailAddress>().Select(mailAddress => new MessageRecipient()
                                                                               {
                                                                                   Recipient = new Recipient
                                                                                                   {
                                                                                                       Email = mailAddress.Address.Replace("<", String.Empty).Replace(">", String.Empty),
                                                                                                       Name = mailAddress.Friendly
                                                                                                   },
                                                                                   RecipientType = (int)recipientType
                                                                               });
        }

        /// <summary>
        /// Declared attachments come first, then inline file parts from the whole part tree. An
        /// ArgumentException here returns an empty list, even if some files were already saved.
        /// </summary>
        private static List<Attachment> GetAttachments(PopMessage dartMessage)
        {
            try
            {
                var attachments = GetAttachedFiles(dartMessage);
                attachments.AddRange(GetInlineFiles(dartMessage.Message.Parts));
                return attachments;
            }
            catch (ArgumentException)
            {
                return new List<Attachment>();
            }
        }

        /// <summary>
        /// Each address becomes a MailAddress with no display name, so names kept on the engine
        /// recipients are not carried over.
        /// </summary>
        private static void FillDartMessageRecipients(Message engineMessage, MessageStream dartMessage)
        {
            foreach (string email in engineMessage.GetRecipientsEmails(RECIPIENT_TYPE.RT_NORMAL))
            {
                dartMessage.To.Add(new MailAddress(email));
            }

            foreach (string email in engineMessage.GetRecipientsEmails(RECIPIENT_TYPE.RT_CC))
            {
                dartMessage.CC.Add(new MailAddress(email));
            }

            foreach (string email in engineMessage.GetRecipientsEmails(RECIPIENT_TYPE.RT_BCC))
            {
                dartMessage.BCC.Add(new MailAddress(email));
            }
        }

        /// <summary>
        /// The body is chosen in this order: the first text/plain part found, then a text/html part
        /// turned into plain text, then the message's own Text.
        /// </summary>
        private static string ParseMessageBody(MessageBase dartMessage)
        {
            try
            {
                string bodyText = GetMimeText(dartMessage.Message.Parts, "text/plain");

                // A whitespace-only plain part still wins here. The HTML check below uses
                // IsNullOrWhiteSpace, so a blank HTML part falls through to Message.Text.
                if (!string.IsNullOrEmpty(bodyText))
                {
                    return bodyText;
                }

                string bodyHtml = GetMimeText(dartMessage.Message.Parts, "text/html");

                if (String.IsNullOrWhiteSpace(bodyHtml))
                {
                    return dartMessage.Message.Text;
                }
                
                // The HTML is written into an MSHTML document, and the rendered body's innerText
                // is read back, which drops the tags.
                var htmlDoc = new HTMLDocument();
                IHTMLDocument2 doc2 = (IHTMLDocument2)htmlDoc;
                doc2.write(bodyHtml);
                return doc2.body.innerText;
            }
            catch (ArgumentException)
            {
                return String.Empty;
            }
        }

        /// <summary>
        /// The search is depth-first. Simple parts at the current level are checked first, with a
        /// case-insensitive content-type match. Then each complex part is searched in order until
        /// one gives non-empty text. A matching part whose text is empty is returned as is, without
        /// searching deeper.
        /// </summary>
        private static string GetMimeText(Parts mesasgeParts, string contentType)
        {
            try
            {
                var messageText = String.Empty;
                MessagePartStream plainMessagePart = mesasgeParts.Simple.Cast<MessagePartStream>().FirstOrDefault(m => m.ContentType.Equals(contentType, StringComparison.OrdinalIgnoreCase));
                if (plainMessagePart != null)
                {
                    return plainMessagePart.Text;
                }

                foreach (MessageStream part in mesasgeParts.Complex)
                {
                    // Once a child part has produced text, the later siblings are skipped, so the
                    // first match in document order is kept.
                    if (String.IsNullOrEmpty(messageText))
                    {
                        messageText = GetMimeText(part.Parts, contentType);
                    }
                }

                return messageText;
            }
            catch (ArgumentException)
            {
                return String.Empty;
            }
        }

        /// <summary>
        /// Each attachment is saved into the temp folder under a name produced by
        /// GetSuggestedAttachmentFilename. An attachment that throws is logged as critical and left
        /// out, and the others are still processed.
        /// </summary>
        private static List<Attachment> GetAttachedFiles(PopMessage dartMessage)
        {
            var attachments = new List<Attachment>();
            foreach (AttachmentStream attachment in dartMessage.Message.Attachments)
            {
                try
                {
                    string temporaryFolderPath = System.IO.Path.GetTempPath();
                    string suggestedFilename = Helpers.GetSuggestedAttachmentFilename(temporaryFolderPath, attachment.FileName);
                    string filePath = System.IO.Path.Combine(temporaryFolderPath, suggestedFilename);
                    attachment.Save(filePath, true);
                    attachments.Add(new Attachment(filePath));
                }
                catch (Exception ex)
                {
                    Logger.Instance.Critical(string.Format("Exception when saving Dart attachment: {0}", ex.Message));
                }
            }
            return attachments;
        }

        /// <summary>
        /// Simple parts that carry a file name are treated as inline files and copied into the temp
        /// folder. The method then recurses into the complex parts, so files nested at any depth
        /// are collected.
        /// </summary>
        private static List<Attachment> GetInlineFiles(Parts mesasgeParts)
        {
            var attachments = new List<Attachment>();
            IEnumerable<MessagePartStream> withFiles = mesasgeParts.Simple.Cast<MessagePartStream>().Where(m => !String.IsNullOrEmpty(m.FileName));

            foreach (MessagePartStream inlineFile in withFiles)
            {
                try
                {
                    string tempFolderPath = System.IO.Path.GetTempPath();
                    string suggestedFilename = Helpers.GetSuggestedAttachmentFilename(tempFolderPath, inlineFile.FileName);

                    string attachmentFullPath = System.IO.Path.Combine(tempFolderPath, suggestedFilename);
                    using (System.IO.FileStream fileStream = System.IO.File.Create(attachmentFullPath))
                    {
                        // The content stream is rewound first, because it may already have been
                        // read to its end, which would make CopyTo write an empty file.
                        inlineFile.Content.Seek(0, System.IO.SeekOrigin.Begin);
                        inlineFile.Content.CopyTo(fileStream);
                    }

                    attachments.Add(new Attachment(attachmentFullPath));
                }
                catch (Exception ex)
                {
                    Logger.Instance.Critical(string.Format("Exception when saving Dart inline attachment: {0}", ex.Message));
                }
            }

            foreach (MessageStream part in mesasgeParts.Complex)
            {
                attachments.AddRange(GetInlineFiles(part.Parts));
            }
            return attachments;
        }
    }
}
