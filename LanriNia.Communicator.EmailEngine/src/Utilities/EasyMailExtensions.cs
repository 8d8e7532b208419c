/*
 * Converts an interop mail message into the engine's Message entity and relocates the attachment
 * files that the conversion writes. ToEntityMessage copies the body, date and subject, then adds
 * the sender, the recipients and the BCC entries read from the headers. It also sets the deleted
 * state for the deleted folder and saves each attachment into the shared import folder.
 * MoveAttachments must run afterwards, once the entity has its Id, to copy those files into a
 * folder named by that Id and remove the import folder.
 */
using EMMESSAGELib;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using LanriNia.Communicator.EmailEngine.MailStore;
using InteropAttachments = EMMESSAGELib.EMMSGAttachments;
using InteropAttachment = EMMESSAGELib.EMMSGAttachment;
using InteropRecipients = EMMESSAGELib.EMMSGRecipients;
using InteropRecipient = EMMESSAGELib.EMMSGRecipient;
using InteropMessage = EMMESSAGELib.EMMSGMessage;
using EntityAttachment = LanriNia.Communicator.EmailEngine.MailStore.Attachment;
using EntityMessage = LanriNia.Communicator.EmailEngine.MailStore.Message;

namespace LanriNia.Communicator.EmailEngine.Utilities
{
    public static class EasyMailExtensions
    {
        /// <summary>
        /// Attachment files are written to the import folder during this call, so a later
        /// MoveAttachments call is needed to move them under the message's own folder.
        /// </summary>
        public static EntityMessage ToEntityMessage(this InteropMessage easyMailMessage, FOLDER_TYPES currentFolder, string currentEmail)
        {
            var entityMessage = new EntityMessage
                {
                    Body = easyMailMessage.BodyText,
                    Date = Helpers.GetRfc2822DateOrCurrentDate(easyMailMessage.Date),
                    Subject = easyMailMessage.Subject
                };

            AddMessageSender(entityMessage, easyMailMessage);
            AddMessageRecipients(entityMessage, easyMailMessage);
            AddMessageBccRecipients(entityMessage, easyMailMessage);
            SetDeletedState(entityMessage, easyMailMessage, currentFolder, currentEmail);
            entityMessage.Attachments = ReadAttachments(easyMailMessage);
            return entityMessage;
        }

        /// <summary>
        /// Names the folder after the entity Id in invariant culture; for example, Id 42 gives
        /// Attachments\42. The import folder is deleted with all its contents even when it held no
        /// files, and reading ImportFolder again recreates it.
        /// </summary>
        public static void MoveAttachments(this EntityMessage entityMessage)
        {
            string messageAttachmentsFolder = Path.Combine(EngineSettings.AttachmentsFolder, entityMessage.Id.ToString(CultureInfo.InvariantCulture));
            string importedAttachmentsFolder = EngineSettings.ImportFolder;
            string[] importedFiles = Directory.GetFiles(importedAttachmentsFolder);

            if (importedFiles.Any())
            {
                CopyAttachedFiles(messageAttachmentsFolder, importedFiles, importedAttachmentsFolder);
            }

            Directory.Delete(importedAttachmentsFolder, true);
        }

        /// <summary>
        /// Each target path is made by replacing the import folder path inside the file path with
        /// the message folder; an existing file with the same name is overwritten.
        /// </summary>
        private static void CopyAttachedFiles(string messageAttachmentsFolder, IEnumerable<string> importedFiles, string importedAttachmentsFolder)
        {
            Directory.CreateDirectory(messageAttachmentsFolder);
            foreach (var importedFile in importedFiles)
            {
                File.Copy(importedFile, importedFile.Replace(importedAttachmentsFolder, messageAttachmentsFolder), true);
            }
        }

        private static List<EntityAttachment> ReadAttachments(InteropMessage easyMailMessage)
        {
            var entityAttachments = new List<EntityAttachment>();
            var emmsgAttachments = (InteropAttachments)easyMailMessage.Attachments;

            // Each attachment entity stores only the final file name within the import folder,
            // plus the size reported by the interop attachment.
            foreach (InteropAttachment emmsgAttachment in emmsgAttachments)
            {
                var fileName = CopyAttachmentFileToUserFolder(emmsgAttachment);

                var entityAttachment = new EntityAttachment
                    {
                        FileName = fileName,
                        Size = emmsgAttachment.Size
                    };
                entityAttachments.Add(entityAttachment);
            }

            return entityAttachments;
        }

        private static string CopyAttachmentFileToUserFolder(InteropAttachment emmsgAttachment)
        {
            // GetTempFileName creates an empty file, which is deleted so the save writes to a free
            // path. The file is then moved into the import folder under the helper's suggested
            // name, and File.Move throws if that name already exists there.
            string copiedFilePath = Path.GetTempFileName();
            File.Delete(copiedFilePath);
            emmsgAttachment.Save(copiedFilePath, 0x01);
            string finalFileName = Helpers.GetSuggestedAttachmentFilename(EngineSettings.ImportFolder, emmsgAttachment.FileName);
            File.Move(copiedFilePath, Path.Combine(EngineSettings.ImportFolder, finalFileName));

            return finalFileName;
        }

        private static void AddMessageSender(EntityMessage entityMessage, InteropMessage easyMailMessage)
        {
            // A message without a sender address gets no sender entry at all.
            if (!string.IsNullOrEmpty(easyMailMessage.FromAddr))
            {
                entityMessage.AddRecipient(easyMailMessage.From, easyMailMessage.FromAddr, RECIPIENT_TYPE.RT_SENDER);
            }
        }

        private static void AddMessageRecipients(EntityMessage entityMessage, InteropMessage easyMailMessage)
        {
            var emmsgRecipients = (InteropRecipients)easyMailMessage.Recipients;

            // The interop type value is cast straight to RECIPIENT_TYPE, so the two sets of
            // numbers must stay aligned.
            emmsgRecipients.Cast<InteropRecipient>().ToList()
                .ForEach(r => entityMessage.AddRecipient(r.Name, r.Address, (RECIPIENT_TYPE)r.Type));
        }

        private static void AddMessageBccRecipients(EntityMessage entityMessage, InteropMessage easyMailMessage)
        {
            var rawHeaders = easyMailMessage.Headers.Split(new[] { System.Environment.NewLine }, System.StringSplitOptions.RemoveEmptyEntries);
            foreach (var bccHeader in rawHeaders.Where(h => h.StartsWith("X-BCC")))
            {
                var bccRecipient = bccHeader.Split(new[] { ',' });
                if (bccRecipient.Length == 2)
                {
                    entityMessage.AddRecipient(bccRecipient[0].Replace("X-BCC", string.Empty).Trim(), bccRecipient[1], RECIPIENT_TYPE.RT_BCC);
                }
            }
        }

        private static void SetDeletedState(EntityMessage entityMessage, InteropMessage easyMailMessage, FOLDER_TYPES currentFolder, string currentEmail)
        {
            // Only messages loaded for the deleted folder are marked. A missing sender gives
            // DELETED_LOCALLY_ORIGIN_UNKNOWN, a sender address containing currentEmail (ignoring
            // case) gives SENT_FROM_INBOX, and anything else gives DELETED_LOCALLY_ORIGIN_INBOX.
            const long SENT_FROM_INBOX = 3;
            const long DELETED_LOCALLY_ORIGIN_INBOX = 1;
            const long DELETED_LOCALLY_ORIGIN_UNKNOWN = 5;

            if (currentFolder != FOLDER_TYPES.FT_DELETED)
            {
                return;
            }

            if (string.IsNullOrEmpty(easyMailMessage.FromAddr))
            {
                entityMessage.DeletedFromType = DELETED_LOCALLY_ORIGIN_UNKNOWN;
                return;
            }

            if (!string.IsNullOrWhiteSpace(currentEmail)
                && easyMailMessage.FromAddr.ToUpper().Contains(currentEmail.ToUpper()))
            {
                entityMessage.DeletedFromType = SENT_FROM_INBOX;
                return;
            }

            entityMessage.DeletedFromType = DELETED_LOCALLY_ORIGIN_INBOX;
        }
    }
}
