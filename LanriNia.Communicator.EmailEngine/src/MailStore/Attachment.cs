/*
 * Represents a stored attachment and keeps the MailID foreign key and the Message navigation
 * property in step with each other and with Message.Attachments. The file is found either at the
 * source path given at construction or at the default location AttachmentsFolder/MailID/FileName.
 * Save moves temp-folder files, or copies other files, into that default location and then points
 * FullPath at it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using LanriNia.Communicator.EmailEngine.Utilities;
using LanriNia.Communicator.PluginUtilities;

namespace LanriNia.Communicator.EmailEngine.MailStore
{
    public class Attachment : IDbEntity
    {
        #region Primitive Properties

        public virtual long Id { get; set; }
        public virtual string FileName { get; set; }

        public virtual long Size { get; set; }
        
        /// <summary>
        /// Setting an id that differs from the attached Message's Id detaches that Message.
        /// _settingFK is raised during the detach so that FixupMessage does not clear MailID again.
        /// For example, with Message.Id 5, setting MailID to 7 nulls Message and leaves MailID at
        /// 7.
        /// </summary>
        public virtual long? MailID
        {
            get { return _mailID; }
            set
            {
                try
                {
                    _settingFK = true;
                    if (_mailID != value)
                    {
                        if (Message != null 
                            && Message.Id != value)
                        {
                            Message = null;
                        }
                        _mailID = value;
                    }
                }
                finally
                {
                    // The flag is reset in finally, so an exception from the detach cannot leave
                    // later fixups suppressed.
                    _settingFK = false;
                }
            }
        }

        private long? _mailID;

        #endregion

        #region Navigation Properties

        public virtual Message Message
        {
            get { return _message; }
            // The fixup runs only when a different object is assigned; assigning the same
            // reference again changes nothing.
            set
            {
                if (!ReferenceEquals(_message, value))
                {
                    var previousValue = _message;
                    _message = value;
                    FixupMessage(previousValue);
                }
            }
        }
        private Message _message;

        #endregion

        /// <summary>
        /// These are stored in upper case because IsPicture upper-cases the extension before
        /// comparing.
        /// </summary>
        private readonly List<string> _imageExtensions = new List<string> { ".JPG", ".JPE", ".BMP", ".GIF", ".PNG", ".WMF", ".EMF", ".TIF" };

        /// <summary>
        /// Removes this attachment from the previous message's collection and adds it to the new
        /// one, then copies the new Id into MailID. When Message is cleared outside the MailID
        /// setter, MailID is cleared too.
        /// </summary>
        private void FixupMessage(Message previousValue)
        {
            if (previousValue != null
                && previousValue.Attachments.Contains(this))
            {
                previousValue.Attachments.Remove(this);
            }

            if (Message != null)
            {
                if (!Message.Attachments.Contains(this))
                {
                    Message.Attachments.Add(this);
                }
                if (MailID != Message.Id)
                {
                    // This call re-enters the MailID setter. Because the value equals Message.Id,
                    // the setter does not detach the Message.
                    MailID = Message.Id;
                }
            }
            else if (!_settingFK)
            {
                MailID = null;
            }
        }

        private bool _settingFK;

        #region Custom Attachment fields

        private string _sourceFilePath;

        /// <summary>
        /// Gets the path to the attachment file.
        /// </summary>
        public string FullPath
        {
            get 
            {
                // A path set by the constructor or by Save takes priority. Otherwise the path is
                // derived from MailID and FileName.
                if (!String.IsNullOrEmpty(_sourceFilePath))
                {
                    return _sourceFilePath;
                }

                return GetDefaultAttachmentPath();
            }
        }

        #endregion

        public Attachment() { }

        /// <summary>
        /// Creates a new attachment from a filesystem file and copies its name/size.
        /// </summary>
        public Attachment(string sourceFilePath)
        {
            _sourceFilePath = sourceFilePath;
            FileName = Path.GetFileName(sourceFilePath);
            // FileInfo.Length throws if the file does not exist, so this constructor needs an
            // existing file.
            FileInfo fileInfo = new FileInfo(sourceFilePath);
            Size = fileInfo.Length;
        }

        /// <summary>
        /// Checks if this attachment is an image.
        /// Method determines if the attachment is an image by checking the file's extension.
        /// </summary>
        public bool IsPicture
        {
            get
            {
                // The extension comes from FullPath, not FileName. For example, "photo.jpg" gives
                // ".jpg", which upper-cases to ".JPG" and counts as a picture.
                var extension = Path.GetExtension(FullPath);

                return extension != null && _imageExtensions.Contains(extension.ToUpperInvariant());
            }
        }

        /// <summary>
        /// Creates a temporary file using the attachment's fullpath and name.
        /// </summary>
        public TempFile CreateNamedTempFile()
        {
            return new TempFile(FullPath, FileName) {Tag = FullPath};
        }

        /// <summary>
        /// Extracts the system icon associated with this attachment.
        /// Returns the attachment's temporary file if the icon could not be extracted.
        /// </summary>
        public TempFile CreateIconTempFile()
        {
            // A temp copy of the attachment is made so that the system icon can be read from it.
            // If an icon is found, the copy is disposed and the icon is returned as a bitmap in
            // "icon.bmp", tagged with FullPath. If not, the copy is returned without a Tag.
            TempFile attachmentTempFile = new TempFile(FullPath, FileName);
            Icon extractedIcon = IconExtractor.ExtractIcon(attachmentTempFile.Path, true);

            if (extractedIcon != null)
            {
                attachmentTempFile.Dispose();
                TempFile iconTempFile = new TempFile(new byte[] {}, "icon.bmp");
                extractedIcon.ToBitmap().Save(iconTempFile.Path);
                iconTempFile.Tag = FullPath;
                return iconTempFile;
            }

            return attachmentTempFile;
        }

        /// <summary>
        /// Copies this attachment to the given destination.
        /// </summary>
        public void SaveTo(string destinationPath, bool overWrite)
        {
            File.Copy(FullPath, destinationPath, overWrite);
        }

        /// <summary>
        /// Saves attachment to default location and reassigns it's fullpath.
        /// </summary>
        public void Save()
        {
            if(MailID == -1)
            {
                return;
            }

            string localDestinationPath = GetDefaultAttachmentPath();
            string directoryName = Path.GetDirectoryName(localDestinationPath);

            if (directoryName == null)
            {
                return;
            }

            Directory.CreateDirectory(directoryName);

            // After a successful Save, FullPath equals the default path, so saving again does
            // nothing. Temp files are moved, while files from elsewhere are copied, which leaves
            // the user's original in place.
            if (FullPath != localDestinationPath)
            {
                if (Helpers.IsTempFolder(FullPath))
                {
                    File.Move(FullPath, localDestinationPath);
                }
                else
                {
                    File.Copy(FullPath, localDestinationPath);
                }

                _sourceFilePath = localDestinationPath;
            }
        }

        private string GetDefaultAttachmentPath()
        {
            // Path.Combine skips an empty segment, so a null MailID gives
            // AttachmentsFolder\FileName. MailID 42 with "a.pdf" gives AttachmentsFolder\42\a.pdf.
            return Path.Combine(EngineSettings.AttachmentsFolder, MailID.ToString(), FileName);
        }
    }
}
