namespace LanriNia.Communicator.GSMPlugin.UserControls
{
    partial class FolderSizeButtonTypeControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FolderSizeButtonTypeControl));
            this.inbox = new System.Windows.Forms.RadioButton();
            this.unread = new System.Windows.Forms.CheckBox();
            this.outbox = new System.Windows.Forms.RadioButton();
            this.sent = new System.Windows.Forms.RadioButton();
            this.deleted = new System.Windows.Forms.RadioButton();
            this.drafts = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // inbox
            // 
            resources.ApplyResources(this.inbox, "inbox");
            this.inbox.Name = "inbox";
            this.inbox.TabStop = true;
            this.inbox.UseVisualStyleBackColor = true;
            this.inbox.CheckedChanged += new System.EventHandler(this.inbox_CheckedChanged);
            // 
            // unread
            // 
            resources.ApplyResources(this.unread, "unread");
            this.unread.Name = "unread";
            this.unread.UseVisualStyleBackColor = true;
            // 
            // outbox
            // 
            resources.ApplyResources(this.outbox, "outbox");
            this.outbox.Name = "outbox";
            this.outbox.TabStop = true;
            this.outbox.UseVisualStyleBackColor = true;
            // 
            // sent
            // 
            resources.ApplyResources(this.sent, "sent");
            this.sent.Name = "sent";
            this.sent.TabStop = true;
            this.sent.UseVisualStyleBackColor = true;
            // 
            // deleted
            // 
            resources.ApplyResources(this.deleted, "deleted");
            this.deleted.Name = "deleted";
            this.deleted.TabStop = true;
            this.deleted.UseVisualStyleBackColor = true;
            // 
            // drafts
            // 
            resources.ApplyResources(this.drafts, "drafts");
            this.drafts.Name = "drafts";
            this.drafts.TabStop = true;
            this.drafts.UseVisualStyleBackColor = true;
            // 
            // FolderSizeButtonTypeControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.drafts);
            this.Controls.Add(this.sent);
            this.Controls.Add(this.deleted);
            this.Controls.Add(this.outbox);
            this.Controls.Add(this.unread);
            this.Controls.Add(this.inbox);
            this.Name = "FolderSizeButtonTypeControl";
            this.Load += new System.EventHandler(this.EmailFolderAttributesButtonTypeControl_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.RadioButton inbox;
        private System.Windows.Forms.CheckBox unread;
        private System.Windows.Forms.RadioButton outbox;
        private System.Windows.Forms.RadioButton sent;
        private System.Windows.Forms.RadioButton deleted;
        private System.Windows.Forms.RadioButton drafts;
    }
}
