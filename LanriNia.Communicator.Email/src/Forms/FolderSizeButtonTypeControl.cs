/*
 * Edits which folder count a folder-size button shows. It uses radio buttons for the inbox,
 * outbox, sent, deleted and drafts folders, plus an unread check box that only matters for the
 * inbox. The Folder property translates in both directions between the checked controls and a
 * FolderSizeButtonType.FolderSizeProperty value.
 */
using System;
using System.Windows.Forms;
using LanriNia.Communicator.Email.ButtonTypes;
using LanriNia.Communicator.Email.ButtonTypes.EmailFolder;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;

namespace LanriNia.Communicator.Email.Forms {
    internal partial class FolderSizeButtonTypeControl : ButtonPropertiesUserControl {
        public FolderSizeButtonTypeControl() {
            InitializeComponent();
        }

        private void EmailFolderAttributesButtonTypeControl_Load(object sender, EventArgs e) {
        }

        private void inbox_CheckedChanged(object sender, EventArgs e) {
            // The unread box stays usable only while the inbox is chosen, since the Folder getter
            // reads it only in the inbox case.
            unread.Enabled = inbox.Checked;
        }

        public FolderSizeButtonType.FolderSizeProperty Folder {
            get {
                // The inbox is tested first, and the unread box decides between the unread count
                // and the total count. For every other folder the unread box is ignored.
                if (inbox.Checked) {
                    if (unread.Checked) {
                        return FolderSizeButtonType.FolderSizeProperty.InboxUnreadCount;
                    } else {
                        return FolderSizeButtonType.FolderSizeProperty.InboxCount;
                    }
                } else if (outbox.Checked) {
                    return FolderSizeButtonType.FolderSizeProperty.OutboxCount;
                } else if (deleted.Checked) {
                    return FolderSizeButtonType.FolderSizeProperty.DeletedItemsCount;
                } else if (sent.Checked) {
                    return FolderSizeButtonType.FolderSizeProperty.SentItemsCount;
                } else if (drafts.Checked) {
                    return FolderSizeButtonType.FolderSizeProperty.DraftsCount; 
                }

                // With no radio button checked, the enum's zero value is returned.
                return 0;
            }
            set {
                // The radio buttons share one container, so checking one unchecks the others.
                // Cases other than the inbox leave the unread box's state unchanged, and values
                // not listed here change nothing.
                switch (value) {
                    case FolderSizeButtonType.FolderSizeProperty.InboxUnreadCount:
                        inbox.Checked = true;
                        unread.Checked = true;
                        break;
                    case FolderSizeButtonType.FolderSizeProperty.InboxCount:
                        inbox.Checked = true;
                        unread.Checked = false;
                        break;
                    case FolderSizeButtonType.FolderSizeProperty.OutboxCount:
                        outbox.Checked = true;
                        break;
                    case FolderSizeButtonType.FolderSizeProperty.DeletedItemsCount:
                        deleted.Checked = true;
                        break;
                    case FolderSizeButtonType.FolderSizeProperty.SentItemsCount:
                        sent.Checked = true;
                        break;
                    case FolderSizeButtonType.FolderSizeProperty.DraftsCount:
                        drafts.Checked = true;
                        break;
                }
            }
        }

    }
}
