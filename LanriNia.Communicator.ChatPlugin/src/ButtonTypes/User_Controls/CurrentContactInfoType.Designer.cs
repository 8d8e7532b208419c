namespace LanriNia.Communicator.ChatPlugin.ButtonTypes.User_Controls
{
    partial class CurrentContactInfoType
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.RadioButton _nameRadioButton;
        private System.Windows.Forms.RadioButton _pendingMessageRadioButton;
        private System.Windows.Forms.RadioButton _statusRadioButton;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CurrentContactInfoType));
            this._nameRadioButton = new System.Windows.Forms.RadioButton();
            this._pendingMessageRadioButton = new System.Windows.Forms.RadioButton();
            this._statusRadioButton = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // _nameRadioButton
            // 
            resources.ApplyResources(this._nameRadioButton, "_nameRadioButton");
            this._nameRadioButton.Name = "_nameRadioButton";
            this._nameRadioButton.TabStop = true;
            this._nameRadioButton.UseVisualStyleBackColor = true;
            // 
            // _pendingMessageRadioButton
            // 
            resources.ApplyResources(this._pendingMessageRadioButton, "_pendingMessageRadioButton");
            this._pendingMessageRadioButton.Name = "_pendingMessageRadioButton";
            this._pendingMessageRadioButton.TabStop = true;
            this._pendingMessageRadioButton.UseVisualStyleBackColor = true;
            // 
            // _statusRadioButton
            // 
            resources.ApplyResources(this._statusRadioButton, "_statusRadioButton");
            this._statusRadioButton.Name = "_statusRadioButton";
            this._statusRadioButton.TabStop = true;
            this._statusRadioButton.UseVisualStyleBackColor = true;
            // 
            // CurrentContactInfoType
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._statusRadioButton);
            this.Controls.Add(this._pendingMessageRadioButton);
            this.Controls.Add(this._nameRadioButton);
            this.Name = "CurrentContactInfoType";
            this.ResumeLayout(false);
        }
    }
}
