/*
 * Shows on a button the attachment currently selected in the selected message, with its file name
 * and a preview image. Pictures get a named copy of the file and other files get an icon image.
 * The preview is made on demand and kept between updates until the selected attachment's path
 * stops matching the path stored in the temp file's Tag. A refresh is triggered whenever an
 * attachment item is selected in the document, and the setup view shows a fixed resource text.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.Email.Engine;
using LanriNia.Communicator.Email.Utilities;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;
using VSCommunicatorLib;
using EmailEngineMailStore = LanriNia.Communicator.EmailEngine.MailStore;

namespace LanriNia.Communicator.Email.ButtonTypes.SelectedMessage
{
    /// <summary>
    /// Shows the single attachment currently selected in the selected message, with a preview.
    /// </summary>
    class SelectedMessageAttachmentListSelectedAttachmentButtonType : PluginButtonTypeClass<EmailDocument>
    {
        /// <summary>
        /// Passed to the base class to register the type, and used again to ask for a refresh of
        /// buttons of this type.
        /// </summary>
        public const string ButtonTypeID = "{E0C3CA41-89C9-4451-A81B-9497939C2248}";

        /// <summary>
        /// Created lazily on the first UpdateButton call rather than in the constructor.
        /// </summary>
        private TempFileList _tempFileList;
        /// <summary>
        /// The handle that UpdateButton uses to find the current preview in _tempFileList.
        /// </summary>
        private Guid _tempFileInUse;

        public SelectedMessageAttachmentListSelectedAttachmentButtonType(EmailDocument document)
            : base(
                ButtonTypeID,
                Properties.Resources.SelectedMessageAttachmentListSelectedAttachmentButtonTypeName,
                Properties.Resources.SelectedMessageAttachmentListSelectedAttachmentButtonTypeDescription,
                Properties.Resources.ButtonTypeGroupName,
                Properties.Resources.SelectedMessageButtonTypeSubGroup)
        {
            this.Document = document;

            // Only attachment item selection causes a refresh; this type subscribes to no other
            // document events.
            this.Document.SelectedMessageAttachmentsItemSelected += new EventHandler(RefreshButton);
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            // Both fields are set together here, so later calls can rely on the list existing and
            // the handle being valid or empty.
            if (_tempFileList == null)
            {
                _tempFileList = new TempFileList();
                // An empty Guid stands for no temp file in use.
                _tempFileInUse = new Guid();
            }

            var button = this.Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (button != null)
            {
                var attachment = this.Document.SelectedMessageSelectedAttachment;
                if (attachment == null)
                {
                    button.PictureFileName = string.Empty;
                    button.TextObject.Text = string.Empty;
                    // With no selection the button is blanked and the cached file is kept.
                    return;
                }

                // Holds at most one temp file at a time; it is kept while the selected
                // attachment's path still matches the Tag.
                TempFile atcTempFile = _tempFileList.GetTempFile(_tempFileInUse);

                // A null lookup result goes straight to creating a new preview below.
                if (atcTempFile != null)
                {
                    // The Tag holds the full path of the attachment the preview was made for, so a
                    // different selected attachment causes a mismatch here.
                    if (attachment.FullPath != (string)atcTempFile.Tag)
                    {
                        _tempFileList.SetDisposable(_tempFileInUse);
                        _tempFileInUse = new Guid();
                        // The old file is released and cleaned up right away, as only one is ever
                        // in use.
                        _tempFileList.CleanUp();
                        atcTempFile = null;
                    } 
                } 
                
                // Reached on the first update, after a path change, or when no cached file was
                // found; the new handle becomes the one in use.
                if (atcTempFile == null)
                {
                    if (attachment.IsPicture)
                    {
                        atcTempFile = attachment.CreateNamedTempFile();
                    }
                    else
                    {
                        atcTempFile = attachment.CreateIconTempFile();
                    }
                    _tempFileInUse = _tempFileList.AddTempFile(atcTempFile);
                }

                button.PictureFileName = atcTempFile.Path;
                button.TextObject.Text = attachment.FileName;
            }
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            var button = this.Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                button.LockNormalText = true;
                // Setup text carries no list index, as this type shows a single selection rather
                // than a list slot.
                button.FixedSetupViewText = Properties.Resources.SelectedMessageAttachmentListSelectedAttachmentButtonTypeSetupViewText;
            }
        }

        #region Event Handlers

        private void RefreshButton(object sender, EventArgs e)
        {
            // Refreshes by the type's ID, since the event arguments carry no button.
            EmailExtensions.RefreshButton(this.Plugin, ButtonTypeID);
        }

        #endregion
    }
}
