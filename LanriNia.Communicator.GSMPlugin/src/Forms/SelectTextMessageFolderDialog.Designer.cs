using System.ComponentModel;
using System.Windows.Forms;
using LanriNia.Communicator.GSMPlugin.Properties;

namespace LanriNia.Communicator.GSMPlugin.Forms
{
    partial class SelectTextMessageFolderDialog
    {
        private IContainer components;
        private System.Windows.Forms.ListView folderList;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.ListViewGroup listViewGroup1 = new System.Windows.Forms.ListViewGroup("", System.Windows.Forms.HorizontalAlignment.Left);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectTextMessageFolderDialog));
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem("Inkorg", 0);
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem("Utkorg", 0);
            System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem("Skickat", 0);
            System.Windows.Forms.ListViewItem listViewItem4 = new System.Windows.Forms.ListViewItem("Raderat", 0);
            System.Windows.Forms.ListViewItem listViewItem5 = new System.Windows.Forms.ListViewItem("Kladdmappen", 0);
            this.folderList = new System.Windows.Forms.ListView();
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
            // folderList
            // 
            this.folderList.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            listViewGroup1});
            this.folderList.HideSelection = false;
            this.folderList.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2,
            listViewItem3,
            listViewItem4,
            listViewItem5});
            resources.ApplyResources(this.folderList, "folderList");
            this.folderList.MultiSelect = false;
            this.folderList.Name = "folderList";
            this.folderList.UseCompatibleStateImageBehavior = false;
            this.folderList.View = System.Windows.Forms.View.List;
            this.folderList.DoubleClick += new System.EventHandler(this.folderList_DoubleClick);
            // 
            // SelectEmailFolderDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.folderList);
            this.Name = "SelectEmailFolderDialog";
            this.Load += new System.EventHandler(this.SelectEmailFolderDialog_Load);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this.folderList, 0);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
