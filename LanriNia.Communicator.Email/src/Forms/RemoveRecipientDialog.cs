/*
 * Asks the user which recipient-removal action to run: clear all recipients, clear one kind of
 * receiver, or remove the last normal, CC or BCC receiver. The seven list items are loaded from
 * resources. On Load they get captions and RemoveRecipientCommand.Action tags, and the item
 * matching the pending action is selected. Writing Action only records the choice for Load to
 * apply, while reading it reports the list's current selection.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.Email.Actions;
using LanriNia.Communicator.Email.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.Utilities.Forms;

namespace LanriNia.Communicator.Email.Forms {
    public class RemoveRecipientDialog : CommandDialog {
        private System.Windows.Forms.ListView actions;
        /// <summary>
        /// Action to preselect when the dialog loads. It stays Clear unless the caller sets Action
        /// before the dialog is shown.
        /// </summary>
        private RemoveRecipientCommand.Action _actionToSet = RemoveRecipientCommand.Action.Clear;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public RemoveRecipientDialog() {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        private void RemoveRecipientDialog_Load(object sender, EventArgs e) {
            // Captions and tags are assigned by the same positions 0 to 6. These must match the
            // order of the items loaded from resources in InitializeComponent.
            actions.Items[0].Text = Resources.RemoveRecipientActionClear;
            actions.Items[1].Text = Resources.RemoveRecipientActionClearReceivers;
            actions.Items[2].Text = Resources.RemoveRecipientActionRemoveLastReceiver;
            actions.Items[3].Text = Resources.RemoveRecipientActionClearCCReceivers;
            actions.Items[4].Text = Resources.RemoveRecipientActionRemoveLastCC;
            actions.Items[5].Text = Resources.RemoveRecipientActionClearBCCReceivers;
            actions.Items[6].Text = Resources.RemoveRecipientActionRemoveLastBCC;

            actions.Items[0].Tag = RemoveRecipientCommand.Action.Clear;
            actions.Items[1].Tag = RemoveRecipientCommand.Action.ClearReceivers;
            actions.Items[2].Tag = RemoveRecipientCommand.Action.RemoveLastReceiver;
            actions.Items[3].Tag = RemoveRecipientCommand.Action.ClearCC;
            actions.Items[4].Tag = RemoveRecipientCommand.Action.RemoveLastCC;
            actions.Items[5].Tag = RemoveRecipientCommand.Action.ClearBCC;
            actions.Items[6].Tag = RemoveRecipientCommand.Action.RemoveLastBCC;

            // Removes any selection so that only the item tagged with _actionToSet ends up
            // selected. With no matching tag, nothing is selected and the getter reports Clear.
            actions.SelectedItems.Clear();
            for (int i = 0; i < actions.Items.Count; i++) {
                if ((RemoveRecipientCommand.Action)actions.Items[i].Tag == _actionToSet) {
                    actions.Items[i].Selected = true;
                }
            }
        }

        internal RemoveRecipientCommand.Action Action {
            get {
                // MultiSelect is off, so the first selected item is the only one.
                if (actions.SelectedItems.Count > 0) {
                    return (RemoveRecipientCommand.Action) actions.SelectedItems[0].Tag;
                } else {
                    return RemoveRecipientCommand.Action.Clear;
                }
            }
            set {
                // The value is stored rather than applied, because the item tags are only set in
                // the Load handler.
                _actionToSet = value;
            }
        }

        /// <summary>
        /// A double-click closes the dialog with DialogResult.OK, accepting the clicked action.
        /// </summary>
        private void actions_DoubleClick(object sender, EventArgs e) {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RemoveRecipientDialog));
            this.actions = new System.Windows.Forms.ListView();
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
            // actions
            // 
            this.actions.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("actions.Groups")))});
            this.actions.HideSelection = false;
            this.actions.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("actions.Items"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("actions.Items1"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("actions.Items2"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("actions.Items3"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("actions.Items4"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("actions.Items5"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("actions.Items6")))});
            resources.ApplyResources(this.actions, "actions");
            this.actions.MultiSelect = false;
            this.actions.Name = "actions";
            this.actions.UseCompatibleStateImageBehavior = false;
            this.actions.View = System.Windows.Forms.View.List;
            this.actions.DoubleClick += new System.EventHandler(this.actions_DoubleClick);
            // 
            // RemoveRecipientDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.actions);
            this.Name = "RemoveRecipientDialog";
            this.Load += new System.EventHandler(this.RemoveRecipientDialog_Load);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this.actions, 0);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
