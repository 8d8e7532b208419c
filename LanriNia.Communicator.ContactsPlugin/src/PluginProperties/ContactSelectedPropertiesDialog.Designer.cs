namespace LanriNia.Communicator.ContactsPlugin.PluginProperties
{
    partial class ContactSelectedPropertiesDialog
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContactSelectedPropertiesDialog));
            this._showContactSelectedCheckBox = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this._backgroundGetColorButton = new LanriNia.Communicator.Utilities.Forms.GetColorButton();
            this.SuspendLayout();
            // 
            // _showContactSelectedCheckBox
            // 
            resources.ApplyResources(this._showContactSelectedCheckBox, "_showContactSelectedCheckBox");
            this._showContactSelectedCheckBox.Name = "_showContactSelectedCheckBox";
            this._showContactSelectedCheckBox.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // _backgroundGetColorButton
            // 
            this._backgroundGetColorButton.ChoosedColor = System.Drawing.Color.Black;
            this._backgroundGetColorButton.ChoosedColorInt = 0;
            resources.ApplyResources(this._backgroundGetColorButton, "_backgroundGetColorButton");
            this._backgroundGetColorButton.Name = "_backgroundGetColorButton";
            // 
            // ContactSelectedPropertiesDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._showContactSelectedCheckBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this._backgroundGetColorButton);
            this.Name = "ContactSelectedPropertiesDialog";
            this.Controls.SetChildIndex(this._backgroundGetColorButton, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this._showContactSelectedCheckBox, 0);
            this.Controls.SetChildIndex(this._applyIndividualRB, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._applyToAllRB, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this.labelWithDivider1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox _showContactSelectedCheckBox;
        private System.Windows.Forms.Label label1;
        private LanriNia.Communicator.Utilities.Forms.GetColorButton _backgroundGetColorButton;
    }
}
