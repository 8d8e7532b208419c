namespace LanriNia.Communicator.Facebook.Forms
{
    partial class RsvpReplySelect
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RsvpReplySelect));
            this.Attending = new System.Windows.Forms.RadioButton();
            this.MaybeAttending = new System.Windows.Forms.RadioButton();
            this.Declined = new System.Windows.Forms.RadioButton();
            this.OK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // Attending
            // 
            resources.ApplyResources(this.Attending, "Attending");
            this.Attending.Name = "Attending";
            this.Attending.TabStop = true;
            this.Attending.UseVisualStyleBackColor = true;
            // 
            // MaybeAttending
            // 
            resources.ApplyResources(this.MaybeAttending, "MaybeAttending");
            this.MaybeAttending.Name = "MaybeAttending";
            this.MaybeAttending.TabStop = true;
            this.MaybeAttending.UseVisualStyleBackColor = true;
            // 
            // Declined
            // 
            resources.ApplyResources(this.Declined, "Declined");
            this.Declined.Name = "Declined";
            this.Declined.TabStop = true;
            this.Declined.UseVisualStyleBackColor = true;
            // 
            // OK
            // 
            resources.ApplyResources(this.OK, "OK");
            this.OK.Name = "OK";
            this.OK.UseVisualStyleBackColor = true;
            // 
            // RsvpReplySelect
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.OK);
            this.Controls.Add(this.Declined);
            this.Controls.Add(this.MaybeAttending);
            this.Controls.Add(this.Attending);
            this.Name = "RsvpReplySelect";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.RadioButton Attending;
        private System.Windows.Forms.RadioButton MaybeAttending;
        private System.Windows.Forms.RadioButton Declined;
        private System.Windows.Forms.Button OK;
    }
}
