/*
 * Shows the attachments of the message being composed as a scrollable list of buttons, each with a
 * thumbnail picture and the file name. The document maps each slot's list index to an attachment
 * and to a stable attachment index. Thumbnails are temp files held in a TempFileList and cached
 * per attachment index in a dictionary. A cached thumbnail is reused only while its Tag still
 * equals the attachment's full path. Scrolling, message creation, and adding or removing
 * attachments all trigger a refresh of every button of this type.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.Email.Engine;
using LanriNia.Communicator.Email.Properties;
using LanriNia.Communicator.Email.Utilities;
using LanriNia.Communicator.EmailEngine.MailStore;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;
using VSCommunicatorLib;
using File = System.IO.File;


namespace LanriNia.Communicator.Email.ButtonTypes.NewMessage
{

    class NewMessageAttachmentListButtonType : PluginButtonTypeClass<EmailDocument>
    {
        public const string ButtonTypeID = "{D27F3CBA-C03D-4f95-B264-B631D57D284D}";


        /// <summary>
        /// Thumbnail temp files and the map from attachment index to temp file ID. Both are created
        /// on the first UpdateButton call.
        /// </summary>
        private TempFileList _tempFileList;
        private Dictionary<int, Guid> _tempFilesInUse;

        public NewMessageAttachmentListButtonType(EmailDocument document) :
            base(ButtonTypeID, Resources.NewMessageAttachmentListButtonTypeName, Resources.NewMessageAttachmentListButtonTypeDescription,
            Resources.ButtonTypeGroupName, Resources.NewMessageButtonTypeSubGroup)
        {
            Document = document;
            IsList = true;
            Document.NewMessageAttachmentsScrolled += RefreshButton;

            Document.MessageCreated += RefreshButton;
            Document.NewMessageAttachmentAdded += DocumentNewMessageAttachmentAdded;
            Document.NewMessageAttachmentsRemoved += RefreshButton;
        }

        /// <summary>
        /// Count is the number of slots on the active page: if the highest list index is 3, count
        /// is 4. The document scrolls so the new attachment lands in the last visible slot, then
        /// all buttons are refreshed.
        /// </summary>
        void DocumentNewMessageAttachmentAdded(object sender, EventArgs eventArgs)
        {
            int count = Plugin.DisplayDocument.Display.ActivePage.GetHighestListIndexByType(ButtonTypeID) + 1;
            Document.ScrollNewMessageAttachmentToBottom(count);
            Plugin.RefreshButton(ButtonTypeID);

        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {

            DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (_tempFileList == null)
            {
                _tempFileList = new TempFileList();
                _tempFilesInUse = new Dictionary<int, Guid>();
            }

            if (button != null)
            {
                int buttonIndex = button.ButtonType.ListIndex;
                // dicIndex identifies the attachment itself, so scrolling does not invalidate the
                // cached thumbnail, whereas buttonIndex is only the visible slot.
                int dicIndex = Document.GetAttachmentIndex(buttonIndex);


                Attachment attachment = Document.GetNewMessageAttachment(buttonIndex);



                if (attachment == null)
                {
                    button.PictureFileName = string.Empty;
                    button.TextObject.Text = string.Empty;
                }
                else
                {
                    TempFile thumbnailPicture = null;

                    if (_tempFilesInUse.ContainsKey(dicIndex))
                    {

                        thumbnailPicture = _tempFileList.GetTempFile(_tempFilesInUse[dicIndex]);


                        // A Tag that differs from the attachment path means this index now holds a
                        // different file. The old thumbnail is marked disposable and unmapped so a
                        // new one is built.
                        if (attachment.FullPath != (string)thumbnailPicture.Tag)
                        {

                            _tempFileList.SetDisposable(_tempFilesInUse[dicIndex]);
                            _tempFilesInUse.Remove(dicIndex);

                            // Clean-up runs only while updating the last slot of this type on the
                            // active page, after earlier slots in the same refresh have finished
                            // with their files.
                            if (
                                buttonIndex ==
                                Plugin.DisplayDocument.Display.ActivePage.GetButtonCountByType(ButtonTypeID) - 1)
                            {
                                _tempFileList.CleanUp();
                            }
                            thumbnailPicture = null;
                        }
                    }


                    if (thumbnailPicture == null)
                    {
                        // Picture attachments get a named temp copy as their thumbnail. Other
                        // files get an icon image instead.
                        if (attachment.IsPicture)
                        {
                            thumbnailPicture = attachment.CreateNamedTempFile();
                        }
                        else
                        {
                            thumbnailPicture = attachment.CreateIconTempFile();

                        }
                        Guid tempId = _tempFileList.AddTempFile(thumbnailPicture);
                        _tempFilesInUse.Add(dicIndex, tempId);


                    }

                    button.PictureFileName = thumbnailPicture.Path;
                    button.TextObject.Text = attachment.FileName;
                }

            }
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                button.LockNormalText = true;
                // The setup label appends a 1-based slot number, so ListIndex 2 shows the resource
                // text followed by " 3".
                button.FixedSetupViewText = Resources.NewMessageAttachmentListButtonTypeSetupViewText + " " + (button.ButtonType.ListIndex + 1);
            }
        }


        private void RefreshButton(object sender, EventArgs e)
        {
            Plugin.RefreshButton(ButtonTypeID);
        }


    }


}
