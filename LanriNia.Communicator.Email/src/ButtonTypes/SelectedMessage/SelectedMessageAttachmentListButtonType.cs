/*
 * Fills one list button per row with an attachment of the selected message: its file name as text
 * and a temp file (the picture itself or an icon) as its image. Temp files are tracked in a
 * TempFileList and mapped from attachment index to handle, so a refresh reuses a file while the
 * same attachment stays at that index. Stale files are marked disposable and deleted in one
 * CleanUp when the last list button of the page is updated. Selection highlight colors come from
 * plugin properties, and the selected-row test comes from the document.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.Email.Engine;
using LanriNia.Communicator.Email.Utilities;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.PluginUtilities.Displays;
using ButtonAttributes = LanriNia.Communicator.PluginUtilities.Displays.ButtonAttributes;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Email.ButtonTypes.SelectedMessage
{
    class SelectedMessageAttachmentListButtonType : SelectableListButtonTypeClass<EmailDocument>
    {
        public const string ButtonTypeID = "{983B77FF-46B7-4840-B52F-4496C43B2D5B}";

        /// <summary>
        /// Both collections are created lazily on the first update. The dictionary maps an
        /// attachment index to the handle of its temp file in the list.
        /// </summary>
        private TempFileList _tempFileList;
        private Dictionary<int, Guid> _tempFilesInUse;

        public SelectedMessageAttachmentListButtonType(EmailDocument document)
            : base(
                ButtonTypeID,
                Properties.Resources.SelectedMessageAttachmentListButtonTypeName,
                Properties.Resources.SelectedMessageAttachmentListButtonTypeDescription,
                Properties.Resources.ButtonTypeGroupName,
                Properties.Resources.SelectedMessageButtonTypeSubGroup)
        {
            this.Document = document;

            this.DefaultCommands = new List<string>();
            this.DefaultCommands.Add("{3C34ED64-EA32-413a-BCB8-AB3F7E082CD8}");

            this.Document.MessageSelected += new EventHandler(RefreshButton);
            this.Document.FolderScrolled += new EventHandler(RefreshButton);
            this.Document.SelectedMessageAttachmentsScrolled += new EventHandler(RefreshButton);
            this.Document.SelectedMessageAttachmentsItemSelected += new EventHandler(RefreshButton);
        }


        protected override void UpdateButtonAfterSelection(int buttonID, List<IProperty> properties)
        {
            var button = this.Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (_tempFileList == null)
            {
                _tempFileList = new TempFileList();
                _tempFilesInUse = new Dictionary<int, Guid>();
            }

            if (button != null)
            {
                var index = button.ButtonType.ListIndex;
                // The document turns the button's list row into an attachment index, which keys
                // the temp file cache.
                var attachmentIndex = this.Document.GetAttachmentIndex(index);

                var attachment = this.Document.GetSelectedMessageAttachment(index, true);
                // With no attachment for this row, the button is cleared and hidden.
                if (attachment == null)
                {
                    button.PictureFileName = string.Empty;
                    button.TextObject.Text = string.Empty;
                    button.Visible = false;
                }
                else
                {
                    TempFile atcTempFile = null;

                    if (_tempFilesInUse.ContainsKey(attachmentIndex))
                    {
                        atcTempFile = _tempFileList.GetTempFile(_tempFilesInUse[attachmentIndex]);
                        // A cached file is reused only while its Tag equals the attachment's
                        // FullPath. Otherwise it is released here and a new one is made below.
                        if (attachment.FullPath != (string)atcTempFile.Tag)
                        {
                            _tempFileList.SetDisposable(_tempFilesInUse[attachmentIndex]);
                            _tempFilesInUse.Remove(attachmentIndex);

                            // Deletion waits for the row whose index equals the button count minus
                            // one, so files released by earlier rows are removed together. For
                            // example, with 4 such buttons on a page, cleanup runs only at list
                            // index 3.
                            if (index == this.Plugin.DisplayDocument.Display.ActivePage.GetButtonCountByType(ButtonTypeID) - 1)
                            {
                                _tempFileList.CleanUp();
                            }
                            atcTempFile = null;
                        }
                    }

                    if (atcTempFile == null)
                    {
                        // Pictures get a temp file of their content; other attachments get one
                        // holding an icon.
                        if (attachment.IsPicture)
                        {
                            atcTempFile = attachment.CreateNamedTempFile();
                        }
                        else
                        {
                            atcTempFile = attachment.CreateIconTempFile();
                        }
                        // The handle is stored under the attachment index so the next refresh
                        // finds and checks this file.
                        var atcHandle = _tempFileList.AddTempFile(atcTempFile);
                        _tempFilesInUse.Add(attachmentIndex, atcHandle);
                    }

                    button.PictureFileName = atcTempFile.Path;
                    button.TextObject.Text = attachment.FileName;
                    button.Visible = true;
                }
            }
        }

        /// <summary>
        /// Background and foreground colors for the selected row are read from two plugin
        /// properties and converted to integers.
        /// </summary>
        protected override ButtonAttributes GetSelectedItemButtonAttributes(IDisplayButton button, List<IProperty> properties)
        {
            return new ButtonAttributes()
            {
                BGColor = System.Convert.ToInt32(this.GetPluginPropertyValue("{48422E49-8F91-4c04-8957-8AC6565A7A38}", button)),
                FGColor = System.Convert.ToInt32(this.GetPluginPropertyValue("{B3C65BD6-EE06-4fb5-A710-2FD1CE12256E}", button))
            };
        }

        protected override bool IsSelectedItem(int buttonListIndex)
        {
            return this.Document.IsSelectedMessageSelectedAttachment(buttonListIndex);
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            var button = this.Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                button.LockNormalText = true;
                // The caption numbers rows from 1, so list index 0 reads as 1.
                button.FixedSetupViewText = Properties.Resources.SelectedMessageAttachmentListButtonTypeSetupViewText + " " + (button.ButtonType.ListIndex + 1);
            }
        }

        #region Event Handlers

        private void RefreshButton(object sender, EventArgs e)
        {
            EmailExtensions.RefreshButton(this.Plugin, ButtonTypeID);
        }

        #endregion
    }
}
