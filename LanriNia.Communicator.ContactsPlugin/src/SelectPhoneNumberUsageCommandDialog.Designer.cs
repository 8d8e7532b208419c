namespace LanriNia.Communicator.ContactsPlugin
{
    partial class SelectPhoneNumberUsageCommandDialog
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectPhoneNumberUsageCommandDialog));
            this.bothRadio = new System.Windows.Forms.RadioButton();
            this.callingOnlyRadio = new System.Windows.Forms.RadioButton();
            this.textMessagingRadio = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            //  dialog buttons
            //
            resources.ApplyResources(this._cancelButton, "_cancelButton");
            resources.ApplyResources(this._okButton, "_okButton");
            //
            // bothRadio
            // 
            resources.ApplyResources(this.bothRadio, "bothRadio");
            this.bothRadio.Name = "bothRadio";
            this.bothRadio.TabStop = true;
            this.bothRadio.UseVisualStyleBackColor = true;
            // 
            // callingOnlyRadio
            // 
            resources.ApplyResources(this.callingOnlyRadio, "callingOnlyRadio");
            this.callingOnlyRadio.Name = "callingOnlyRadio";
            this.callingOnlyRadio.TabStop = true;
            this.callingOnlyRadio.UseVisualStyleBackColor = true;
            // 
            // textMessagingRadio
            // 
            resources.ApplyResources(this.textMessagingRadio, "textMessagingRadio");
            this.textMessagingRadio.Name = "textMessagingRadio";
            this.textMessagingRadio.TabStop = true;
            this.textMessagingRadio.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // SetPhoneNumberUsageCommandDialog
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.bothRadio);
            this.Controls.Add(this.callingOnlyRadio);
            this.Controls.Add(this.textMessagingRadio);
            this.Name = "SetPhoneNumberUsageCommandDialog";
            // dialog buttons
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            // new buttons
            this.Controls.SetChildIndex(this.textMessagingRadio, 0);
            this.Controls.SetChildIndex(this.callingOnlyRadio, 0);
            this.Controls.SetChildIndex(this.bothRadio, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.RadioButton bothRadio;
        private System.Windows.Forms.RadioButton callingOnlyRadio;
        private System.Windows.Forms.RadioButton textMessagingRadio;
        private System.Windows.Forms.Label label1;
    }
}
