namespace LanriNia.Communicator.Facebook.Forms
{
    partial class ReplyOptions
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReplyOptions));
            this.Attending = new System.Windows.Forms.RadioButton();
            this.MaybeAttending = new System.Windows.Forms.RadioButton();
            this.NotAttending = new System.Windows.Forms.RadioButton();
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
            // Attending
            // 
            resources.ApplyResources(this.Attending, "Attending");
            this.Attending.Name = "Attending";
            this.Attending.TabStop = true;
            this.Attending.UseVisualStyleBackColor = true;
            this.Attending.CheckedChanged += new System.EventHandler(this.AttendingCheckedChanged);
            // 
            // MaybeAttending
            // 
            resources.ApplyResources(this.MaybeAttending, "MaybeAttending");
            this.MaybeAttending.Name = "MaybeAttending";
            this.MaybeAttending.TabStop = true;
            this.MaybeAttending.UseVisualStyleBackColor = true;
            this.MaybeAttending.CheckedChanged += new System.EventHandler(this.MaybeAttendingCheckedChanged);
            // 
            // NotAttending
            // 
            resources.ApplyResources(this.NotAttending, "NotAttending");
            this.NotAttending.Name = "NotAttending";
            this.NotAttending.TabStop = true;
            this.NotAttending.UseVisualStyleBackColor = true;
            this.NotAttending.CheckedChanged += new System.EventHandler(this.NotAttendingCheckedChanged);
            // 
            // ReplyOptions
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.NotAttending);
            this.Controls.Add(this.MaybeAttending);
            this.Controls.Add(this.Attending);
            this.Name = "ReplyOptions";
            this.Load += new System.EventHandler(this.RsvpOptionsLoad);
            this.Controls.SetChildIndex(this.Attending, 0);
            this.Controls.SetChildIndex(this.MaybeAttending, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this.NotAttending, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.RadioButton Attending;
        private System.Windows.Forms.RadioButton MaybeAttending;
        private System.Windows.Forms.RadioButton NotAttending;
    }
}
