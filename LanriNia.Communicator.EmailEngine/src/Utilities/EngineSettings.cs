/*
 * Builds every folder and file path the engine uses from one root. That root is either a path set
 * through SetRootFolder or a fixed company and product folder under the user's local application
 * data. Mailstore and Attachments sit directly under the root, and the import folder sits under
 * Attachments. Each folder getter creates its directory when missing, so reading a property
 * changes the disk.
 */
using System;
using System.IO;

namespace LanriNia.Communicator.EmailEngine.Utilities
{
    /// <summary>
    /// Holds general settings for the engine.
    /// </summary>
    public static class EngineSettings
    {
        private const string Company = "Tobii";
        private const string ProductName = "Email Plugin";
        private const string Mailstore = "Mailstore";
        private const string MailstoreFileName = "mailstore";
        private const string TestMailstoreFileName = "testmailstore";
        private const string Attachments = "Attachments";
        private const string AttachmentsImportDirectory = "_Import";

        /// <summary>
        /// Null or empty means the default location, so calling SetRootFolder with null or an empty
        /// string reverts to it.
        /// </summary>
        private static string _rootFolder;

        private static string AppDataFolder
        {
            get
            {
                if (String.IsNullOrEmpty(_rootFolder))
                {
                    return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Path.Combine(Company, ProductName));
                }
                else
                {
                    return _rootFolder;
                }
            }
        }

        /// <summary>
        /// Allows to overwrite Application data
        /// </summary>
        /// <param name="rootFolderPath">Application data folder</param>
        public static void SetRootFolder(string rootFolderPath)
        {
            _rootFolder = rootFolderPath;
        }

        /// <summary>
        /// Gets the folder holding emails.
        /// </summary>
        public static string MailstoreFolder
        {
            get
            {
                string mailstore = Path.Combine(AppDataFolder, Mailstore);
                return GetFolder(mailstore);
            }
        }

        /// <summary>
        /// Gets the file holding the email store.
        /// </summary>
        public static string MailstoreFile
        {
            get { return Path.Combine(MailstoreFolder, MailstoreFileName); }
        }

        /// <summary>
        /// Like MailstoreFile, this creates the containing folder through MailstoreFolder but never
        /// the file itself.
        /// </summary>
        public static string TestMailstoreFile
        {
            get { return Path.Combine(MailstoreFolder, TestMailstoreFileName); }
        }

        /// <summary>
        /// Gets the folder holding attachments.
        /// </summary>
        public static string AttachmentsFolder
        {
            get
            {
                string attachmentsFolder = Path.Combine(AppDataFolder, Attachments);
                return GetFolder(attachmentsFolder);
            }
        }

        /// <summary>
        /// Gets the folder holding imported attachments.
        /// </summary>
        public static string ImportFolder
        {
            get
            {
                // Reading this also creates AttachmentsFolder, because the path is built from that
                // property.
                string importAllAttachmentsFolder = Path.Combine(AttachmentsFolder, AttachmentsImportDirectory);
                return GetFolder(importAllAttachmentsFolder);
            }
        }

        /// <summary>
        /// Directory.CreateDirectory also creates any missing parent folders, so a fresh root and
        /// its subfolder are made in one call.
        /// </summary>
        private static string GetFolder(String name)
        {
            if (!Directory.Exists(name))
            {
                Directory.CreateDirectory(name);
            }

            return name;
        }
    }
}
