/*
 * Asks the user whether a recipient is a normal, CC or BCC receiver. The three list items are
 * loaded from the form's resources. On Load their captions and RECIPIENT_TYPE tags are filled in,
 * and the item whose tag matches the requested type is selected. A value written to RecipientType
 * is held until Load runs, while reading the property reports the list's current selection.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.Email.Actions;
using LanriNia.Communicator.Email.Properties;
using LanriNia.Communicator.EmailEngine;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.Utilities.Forms;

namespace LanriNia.Communicator.Email.Forms {
    internal class AddRecipientDialog : CommandDialog {
        private System.Windows.Forms.ListView recipeintTypeList;
        /// <summary>
        /// Pending selection for the list, applied by AddRecipientDialog_Load. It defaults to a
        /// normal receiver.
        /// </summary>
        private EmailEngine.RECIPIENT_TYPE _typeToSet = EmailEngine.RECIPIENT_TYPE.RT_NORMAL;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        internal AddRecipientDialog() {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        internal EmailEngine.RECIPIENT_TYPE RecipientType {
            get {
                // MultiSelect is off, so at most one item is selected and the first selected item
                // is the choice. With nothing selected, a normal receiver is reported.
                if (recipeintTypeList.SelectedItems.Count > 0) {
                    return (EmailEngine.RECIPIENT_TYPE) recipeintTypeList.SelectedItems[0].Tag;
                } else {
                    return EmailEngine.RECIPIENT_TYPE.RT_NORMAL;
                }
            }
            set {
                // The value is only stored here because the item tags are assigned in the Load
                // handler. Set it before the dialog is shown, or the new value is never applied to
                // the list.
                _typeToSet = value;
            }
        }

        private void AddRecipientDialog_Load(object sender, EventArgs e) {
            recipeintTypeList.Items[0].Text = Resources.RecipientNormal;
            recipeintTypeList.Items[1].Text = Resources.RecipientCC;
            recipeintTypeList.Items[2].Text = Resources.RecipientBCC;

            recipeintTypeList.Items[0].Tag = EmailEngine.RECIPIENT_TYPE.RT_NORMAL;
            recipeintTypeList.Items[1].Tag = EmailEngine.RECIPIENT_TYPE.RT_CC;
            recipeintTypeList.Items[2].Tag = EmailEngine.RECIPIENT_TYPE.RT_BCC;

            // Clears any existing selection so that only the item tagged with _typeToSet stays
            // selected. If no tag matches, nothing is selected.
            recipeintTypeList.SelectedItems.Clear();
            for (int i = 0; i < recipeintTypeList.Items.Count; i++) {
                if ((EmailEngine.RECIPIENT_TYPE) recipeintTypeList.Items[i].Tag == _typeToSet) {
                    recipeintTypeList.Items[i].Selected = true;
                }
            }
        }

        /// <summary>
        /// Double-clicking an item closes the dialog with DialogResult.OK, accepting the clicked
        /// selection.
        /// </summary>
        private void recipeintTypeList_DoubleClick(object sender, EventArgs e) {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddRecipientDialog));
            this.recipeintTypeList = new System.Windows.Forms.ListView();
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
            // recipeintTypeList
            // 
            this.recipeintTypeList.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("recipeintTypeList.Groups")))});
            this.recipeintTypeList.HideSelection = false;
            this.recipeintTypeList.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("recipeintTypeList.Items"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("recipeintTypeList.Items1"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("recipeintTypeList.Items2")))});
            resources.ApplyResources(this.recipeintTypeList, "recipeintTypeList");
            this.recipeintTypeList.MultiSelect = false;
            this.recipeintTypeList.Name = "recipeintTypeList";
            this.recipeintTypeList.UseCompatibleStateImageBehavior = false;
            this.recipeintTypeList.View = System.Windows.Forms.View.List;
            this.recipeintTypeList.DoubleClick += new System.EventHandler(this.recipeintTypeList_DoubleClick);
            // 
            // AddRecipientDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.recipeintTypeList);
            this.Name = "AddRecipientDialog";
            this.Load += new System.EventHandler(this.AddRecipientDialog_Load);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this.recipeintTypeList, 0);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
