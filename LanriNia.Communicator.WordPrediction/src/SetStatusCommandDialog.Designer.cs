namespace LanriNia.Communicator.WordPrediction
{
    partial class SetStatusCommandDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetStatusCommandDialog));
            this._disableRadioButton = new System.Windows.Forms.RadioButton();
            this._enableRadioButton = new System.Windows.Forms.RadioButton();
            this._toggleRadioButton = new System.Windows.Forms.RadioButton();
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
            // _disableRadioButton
            // 
            resources.ApplyResources(this._disableRadioButton, "_disableRadioButton");
            this._disableRadioButton.Name = "_disableRadioButton";
            this._disableRadioButton.TabStop = true;
            this._disableRadioButton.UseVisualStyleBackColor = true;
            // 
            // _enableRadioButton
            // 
            resources.ApplyResources(this._enableRadioButton, "_enableRadioButton");
            this._enableRadioButton.Name = "_enableRadioButton";
            this._enableRadioButton.TabStop = true;
            this._enableRadioButton.UseVisualStyleBackColor = true;
            // 
            // _toggleRadioButton
            // 
            resources.ApplyResources(this._toggleRadioButton, "_toggleRadioButton");
            this._toggleRadioButton.Name = "_toggleRadioButton";
            this._toggleRadioButton.TabStop = true;
            this._toggleRadioButton.UseVisualStyleBackColor = true;
            // 
            // SetStatusCommandDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._toggleRadioButton);
            this.Controls.Add(this._enableRadioButton);
            this.Controls.Add(this._disableRadioButton);
            this.Name = "SetStatusCommandDialog";
            this.Controls.SetChildIndex(this._disableRadioButton, 0);
            this.Controls.SetChildIndex(this._enableRadioButton, 0);
            this.Controls.SetChildIndex(this._toggleRadioButton, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.RadioButton _disableRadioButton;
        private System.Windows.Forms.RadioButton _enableRadioButton;
        private System.Windows.Forms.RadioButton _toggleRadioButton;

    }
}
