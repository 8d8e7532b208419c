namespace LanriNia.Communicator.ContactsPlugin
{
    partial class SelectPhoneUsageUserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectPhoneUsageUserControl));
            this.textMessagingRadio = new System.Windows.Forms.RadioButton();
            this.callingOnlyRadio = new System.Windows.Forms.RadioButton();
            this.bothCallingTextMessagingRadio = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // textMessagingRadio
            // 
            resources.ApplyResources(this.textMessagingRadio, "textMessagingRadio");
            this.textMessagingRadio.Name = "textMessagingRadio";
            this.textMessagingRadio.TabStop = true;
            this.textMessagingRadio.UseVisualStyleBackColor = true;
            // 
            // callingOnlyRadio
            // 
            resources.ApplyResources(this.callingOnlyRadio, "callingOnlyRadio");
            this.callingOnlyRadio.Name = "callingOnlyRadio";
            this.callingOnlyRadio.TabStop = true;
            this.callingOnlyRadio.UseVisualStyleBackColor = true;
            // 
            // bothCallingTextMessagingRadio
            // 
            resources.ApplyResources(this.bothCallingTextMessagingRadio, "bothCallingTextMessagingRadio");
            this.bothCallingTextMessagingRadio.Name = "bothCallingTextMessagingRadio";
            this.bothCallingTextMessagingRadio.TabStop = true;
            this.bothCallingTextMessagingRadio.UseVisualStyleBackColor = true;
            // 
            // SelectPhoneUsageUserControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.bothCallingTextMessagingRadio);
            this.Controls.Add(this.callingOnlyRadio);
            this.Controls.Add(this.textMessagingRadio);
            this.Name = "SelectPhoneUsageUserControl";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.RadioButton textMessagingRadio;
        private System.Windows.Forms.RadioButton callingOnlyRadio;
        private System.Windows.Forms.RadioButton bothCallingTextMessagingRadio;
    }
}
