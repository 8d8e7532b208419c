/*
 * Builds the Entity Framework connection string for the SQLite mail store, whose model metadata
 * files (csdl, ssdl, msl) sit in the mailstore folder. When the database file is missing, the
 * database and all three metadata files are written from embedded resources. The repair path first
 * renames the existing database with a timestamp suffix, then writes the files in the same way.
 * The static MailstoreState records the outcome: JustOpened when a connection string is requested,
 * and NewlyCreated once the files have been written.
 */
using System;
using System.Globalization;
using System.IO;
using LanriNia.Communicator.EmailEngine.Utilities;

namespace LanriNia.Communicator.EmailEngine.MailStore
{
    public class MailstoreFactory
    {
        /// <summary>
        /// This is static and shared by every caller, so it reflects only the most recent open or
        /// repair.
        /// </summary>
        public static MailstoreState MailstoreState { get; set; }

        public static string GetConnectionString(string mailstorePath)
        {
            // The state is reset before the existence check; CreateAllFromResouces overwrites it
            // with NewlyCreated if files are written.
            MailstoreState = MailStore.MailstoreState.JustOpened;
            if (!File.Exists(mailstorePath))
            {
                CreateAllFromResouces(mailstorePath);
            }
            // {0} is the database file, and {1} is the folder holding the three metadata files
            // named in the metadata section.
            return String.Format(
                @"metadata={1}\MailStore.MailstoreModel.csdl|{1}\MailStore.MailstoreModel.ssdl|{1}\MailStore.MailstoreModel.msl;provider=System.Data.SQLite;provider connection string='data source={0}'", mailstorePath, EngineSettings.MailstoreFolder);
        }

        /// <summary>
        /// Creates the mailstore from the resource file and renames the existing file.
        /// </summary>
        public static string GetRepairedConnectionString(string mailstorePath)
        {
            // The rename comes first, so if the move fails, a MailstoreOperationException is
            // thrown before any file is overwritten.
            RenameMailStoreFile(mailstorePath);
            CreateAllFromResouces(mailstorePath);
            return String.Format(
                @"metadata={1}\MailStore.MailstoreModel.csdl|{1}\MailStore.MailstoreModel.ssdl|{1}\MailStore.MailstoreModel.msl;provider=System.Data.SQLite;provider connection string='data source={0}'", mailstorePath, EngineSettings.MailstoreFolder);
        }

        private static void CreateAllFromResouces(string mailstorePath)
        {
            // FileMode.Create overwrites existing files, so the metadata files are rewritten even
            // when they already exist.
            CreateFileFromResources(Resources.mailstore, mailstorePath);
            CreateFileFromResources(Resources.MailStore_MailstoreModel_csdl, Path.Combine(EngineSettings.MailstoreFolder, "MailStore.MailstoreModel.csdl"));
            CreateFileFromResources(Resources.MailStore_MailstoreModel_ssdl, Path.Combine(EngineSettings.MailstoreFolder, "MailStore.MailstoreModel.ssdl"));
            CreateFileFromResources(Resources.MailStore_MailstoreModel_msl, Path.Combine(EngineSettings.MailstoreFolder, "MailStore.MailstoreModel.msl"));
            MailstoreState = MailStore.MailstoreState.NewlyCreated;
        }

        private static void RenameMailStoreFile(string filePath)
        {
            try
            {
                // The timestamp is appended after the full file name, extension included, so the
                // renamed file ends in the 15-character stamp instead of its extension.
                string dateString = DateTime.Now.ToString("yyyyMMddTHHmmss", CultureInfo.InvariantCulture);
                File.Move(filePath, filePath + dateString);
            }
            catch (Exception ex)
            {
                throw new MailstoreOperationException(ex.Message);
            }
        }

        private static void CreateFileFromResources(byte[] resource, string path)
        {
            try
            {
                using (FileStream fileStream = new FileStream(path, FileMode.Create))
                {
                    fileStream.Write(resource, 0, resource.Length);
                    fileStream.Flush();
                    fileStream.Close();
                }
            }
            catch (IOException ex)
            {
                // Only IOException is wrapped; other failures, such as
                // UnauthorizedAccessException, reach the caller unchanged.
                throw new MailstoreOperationException(ex.Message);
            }
        }
    }
}
