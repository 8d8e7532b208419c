/*
 * Lets the user pick one of five mail folders from a drop-down list and reports the choice as a
 * FOLDER_TYPES value. The constructor fills the combo box in a fixed order, and SelectedFolder
 * maps the selected position back to a folder using that same order, so the two lists must be
 * edited together.
 */
using System.Drawing;
using System.Windows.Forms;
using LanriNia.Communicator.EmailEngine;
using LanriNia.Communicator.Email.Properties;

namespace LanriNia.Communicator.Email.Engine {
    public class FolderSelectionDialog : LanriNia.Communicator.Utilities.Forms.OKCancleDialog {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox _folderToPurgeCombo;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public FolderSelectionDialog() {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Items are added in the order inbox, outbox, sent, deleted, drafts. SelectedFolder
            // relies on index 0 being the inbox and index 4 being drafts.
            _folderToPurgeCombo.Items.Add(Resources.FOLDER_INBOX);
            _folderToPurgeCombo.Items.Add(Resources.FOLDER_OUTBOX);
            _folderToPurgeCombo.Items.Add(Resources.FOLDER_SENT);
            _folderToPurgeCombo.Items.Add(Resources.FOLDER_DELETED);
            _folderToPurgeCombo.Items.Add(Resources.FOLDER_DRAFTS);

            // Preselecting the first entry opens the dialog with the inbox chosen. The
            // DropDownList style set in InitializeComponent keeps the user from typing a value
            // outside the list.
            _folderToPurgeCombo.SelectedIndex = 0;
        }

        public EmailEngine.FOLDER_TYPES SelectedFolder {
            get {
                switch (_folderToPurgeCombo.SelectedIndex) {
                    case 0:
                        return LanriNia.Communicator.EmailEngine.FOLDER_TYPES.FT_INBOX;
                    case 1:
                        return LanriNia.Communicator.EmailEngine.FOLDER_TYPES.FT_OUTBOX;
                    case 2:
                        return LanriNia.Communicator.EmailEngine.FOLDER_TYPES.FT_SENT;
                    case 3:
                        return LanriNia.Communicator.EmailEngine.FOLDER_TYPES.FT_DELETED;
                    case 4:
                        return LanriNia.Communicator.EmailEngine.FOLDER_TYPES.FT_DRAFTS;
                    // Any other index, including -1 when nothing is selected, falls back to
                    // FT_DELETED.
                    default:
                        return LanriNia.Communicator.EmailEngine.FOLDER_TYPES.FT_DELETED;
                }
            }
        }
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FolderSelectionDialog));
            this.label1 = new System.Windows.Forms.Label();
            this._folderToPurgeCombo = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // _cancelButton
            // 
            resources.ApplyResources(this._cancelButton, "_cancelButton");
            // 
            // _okButton
            // 
            resources.ApplyResources(this._okButton, "_okButton");
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // _folderToPurgeCombo
            // 
            this._folderToPurgeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._folderToPurgeCombo.FormattingEnabled = true;
            resources.ApplyResources(this._folderToPurgeCombo, "_folderToPurgeCombo");
            this._folderToPurgeCombo.Name = "_folderToPurgeCombo";
            // 
            // FolderSelectionDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._folderToPurgeCombo);
            this.Controls.Add(this.label1);
            this.Name = "FolderSelectionDialog";
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this._folderToPurgeCombo, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
