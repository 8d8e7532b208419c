/*
 * Chooses which message folder's count a button shows: five radio buttons pick inbox, outbox,
 * sent, deleted or drafts, and a check box picks the unread count, enabled only while inbox is
 * checked. Folder turns the checked controls into a FolderSizeProperty and back. All radio buttons
 * sit in the same container, so checking one unchecks the others and the getter meets at most one
 * checked.
 */
using System;
using System.Windows.Forms;
using LanriNia.Communicator.GSMPlugin.Properties;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.GSMPlugin.UserControls
{
    partial class FolderSizeButtonTypeControl : ButtonPropertiesUserControl
    {
        
        public FolderSizeButtonTypeControl()
        {
            InitializeComponent();
        }

        private void EmailFolderAttributesButtonTypeControl_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Also runs when choosing another folder unchecks inbox, which greys out the unread box.
        /// </summary>
        private void inbox_CheckedChanged(object sender, EventArgs e)
        {
            unread.Enabled = inbox.Checked;
        }

        public ButtonTypes.FolderSizeButtonType.FolderSizeProperty Folder
        {
            get
            {
                // Inbox is tested first; the unread box is read only here, so a leftover tick on
                // it is ignored for other folders.
                if (this.inbox.Checked)
                {
                    if (this.unread.Checked)
                        return ButtonTypes.FolderSizeButtonType.FolderSizeProperty.InboxUnreadCount;
                    else
                        return ButtonTypes.FolderSizeButtonType.FolderSizeProperty.InboxCount;
                }
                else if (this.outbox.Checked)
                {
                    return ButtonTypes.FolderSizeButtonType.FolderSizeProperty.OutboxCount;
                }
                else if (this.deleted.Checked)
                {
                    return ButtonTypes.FolderSizeButtonType.FolderSizeProperty.DeletedItemsCount;
                }
                else if (this.sent.Checked)
                {
                    return ButtonTypes.FolderSizeButtonType.FolderSizeProperty.SentItemsCount;
                }
                else if (this.drafts.Checked)
                {
                    return ButtonTypes.FolderSizeButtonType.FolderSizeProperty.DraftsCount;
                }
                else
                {
                    // With no radio checked, the enum's zero value is returned.
                    return default(ButtonTypes.FolderSizeButtonType.FolderSizeProperty);
                }
            }
            set
            {
                // Non-inbox values leave unread as it was; the getter ignores it then, so setting
                // OutboxCount reads back as OutboxCount.
                switch (value)
                {
                    case ButtonTypes.FolderSizeButtonType.FolderSizeProperty.InboxCount:
                        this.inbox.Checked = true;
                        this.unread.Checked = false;
                        break;
                    case ButtonTypes.FolderSizeButtonType.FolderSizeProperty.InboxUnreadCount:
                        this.inbox.Checked = true;
                        this.unread.Checked = true;
                        break;
                    case ButtonTypes.FolderSizeButtonType.FolderSizeProperty.OutboxCount:
                        this.outbox.Checked = true;
                        break;
                    case ButtonTypes.FolderSizeButtonType.FolderSizeProperty.DeletedItemsCount:
                        this.deleted.Checked = true;
                        break;
                    case ButtonTypes.FolderSizeButtonType.FolderSizeProperty.SentItemsCount:
                        this.sent.Checked = true;
                        break;
                    case ButtonTypes.FolderSizeButtonType.FolderSizeProperty.DraftsCount:
                        this.drafts.Checked = true;
                        break;
                    // Unlisted values keep the current selection.
                    default:
                        break;
                }
            }
        }
    }
}
