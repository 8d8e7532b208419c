/*
 * Lets the user choose how a new message is started: blank, as a forward, reply or reply-all, or
 * from the drafts or sent folder. InitializeComponent loads six list items from resources.
 * InitializeOptionList, called right after it in the constructor, gives each item its caption and
 * a CreateNewMessageOption tag. Because the tags exist from construction on, the Option setter can
 * select an item immediately instead of waiting for Load. The getter reads the chosen item's tag
 * back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.Email.Actions;
using LanriNia.Communicator.Email.Engine;
using LanriNia.Communicator.Email.Properties;
using LanriNia.Communicator.EmailEngine;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.Utilities.Forms;

namespace LanriNia.Communicator.Email.Forms {
    internal class CreateNewMessageDialog : CommandDialog {
        private System.Windows.Forms.ListView optionList;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public CreateNewMessageDialog() {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // This call must follow InitializeComponent, since it indexes items 0 to 5, which only
            // exist once the designer code has added them.
            InitializeOptionList();
        }

        internal EmailDocument.CreateNewMessageOption Option {
            get {
                // MultiSelect is off, so there is at most one selected item. Without a selection,
                // the blank option is reported.
                if (optionList.SelectedItems.Count > 0) {
                    return (EmailDocument.CreateNewMessageOption)optionList.SelectedItems[0].Tag;
                } else {
                    return EmailDocument.CreateNewMessageOption.CreateNewMessageAsBlank;
                }
            }
            set {
                // Deselects everything first so a previous choice does not remain. If no tag
                // equals value, the list is left with nothing selected and the getter falls back
                // to the blank option.
                optionList.SelectedItems.Clear();
                for (int i = 0; i < optionList.Items.Count; i++) {
                    // Compares the option against the boxed enum tag; a result of 0 means the item
                    // holds the same option.
                    if (value.CompareTo(optionList.Items[i].Tag) == 0) {
                        optionList.Items[i].Selected = true;
                    }
                }
            }
        }

        /// <summary>
        /// Captions and tags are assigned by position, so item i's text and tag must describe the
        /// same option. For example, item 4 is both the drafts caption and
        /// CreateNewMessageFromDrafts.
        /// </summary>
        private void InitializeOptionList() {
            optionList.Items[0].Text= Resources.CreateNewMessageCommandDetailAsBlank;
            optionList.Items[1].Text = Resources.CreateNewMessageCommandDetailAsForward;
            optionList.Items[2].Text = Resources.CreateNewMessageCommandDetailAsReply;
            optionList.Items[3].Text = Resources.CreateNewMessageCommandDetailAsReplyAll;
            optionList.Items[4].Text = Resources.CreateNewMessageCommandDetailFromDrafts;
            optionList.Items[5].Text = Resources.CreateNewMessageCommandDetailFromSent;

            optionList.Items[0].Tag = EmailDocument.CreateNewMessageOption.CreateNewMessageAsBlank;
            optionList.Items[1].Tag = EmailDocument.CreateNewMessageOption.CreateNewMessageAsForward;
            optionList.Items[2].Tag = EmailDocument.CreateNewMessageOption.CreateNewMessageAsReply;
            optionList.Items[3].Tag = EmailDocument.CreateNewMessageOption.CreateNewMessageAsReplyAll;
            optionList.Items[4].Tag = EmailDocument.CreateNewMessageOption.CreateNewMessageFromDrafts;
            optionList.Items[5].Tag = EmailDocument.CreateNewMessageOption.CreateNewMessageFromSent;
        }

        private void CreateNewMessageDialog_Load(object sender, EventArgs e) {
        }

        private void optionList_DoubleClick(object sender, EventArgs e) {
            this.DialogResult = DialogResult.OK;
            this.Close();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateNewMessageDialog));
            this.optionList = new System.Windows.Forms.ListView();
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
            // optionList
            // 
            this.optionList.HideSelection = false;
            this.optionList.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("optionList.Items"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("optionList.Items1"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("optionList.Items2"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("optionList.Items3"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("optionList.Items4"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("optionList.Items5")))});
            resources.ApplyResources(this.optionList, "optionList");
            this.optionList.MultiSelect = false;
            this.optionList.Name = "optionList";
            this.optionList.UseCompatibleStateImageBehavior = false;
            this.optionList.View = System.Windows.Forms.View.List;
            this.optionList.DoubleClick += new System.EventHandler(this.optionList_DoubleClick);
            // 
            // CreateNewMessageDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.optionList);
            this.Name = "CreateNewMessageDialog";
            this.Load += new System.EventHandler(this.CreateNewMessageDialog_Load);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this.optionList, 0);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
