namespace LanriNia.Communicator.GSMPlugin.UserControls
{
    partial class UnreadMessagesFlagControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UnreadMessagesFlagControl));
            this._updateButtonTextCheck = new System.Windows.Forms.CheckBox();
            this._numberOfMessageButton = new System.Windows.Forms.Button();
            this._buttonText = new System.Windows.Forms.TextBox();
            this._hideButtonCheck = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // _updateButtonTextCheck
            // 
            resources.ApplyResources(this._updateButtonTextCheck, "_updateButtonTextCheck");
            this._updateButtonTextCheck.Name = "_updateButtonTextCheck";
            this._updateButtonTextCheck.UseVisualStyleBackColor = true;
            this._updateButtonTextCheck.CheckedChanged += new System.EventHandler(this._updateButtonTextCheck_CheckedChanged);
            // 
            // _numberOfMessageButton
            // 
            resources.ApplyResources(this._numberOfMessageButton, "_numberOfMessageButton");
            this._numberOfMessageButton.Name = "_numberOfMessageButton";
            this._numberOfMessageButton.UseVisualStyleBackColor = true;
            this._numberOfMessageButton.Click += new System.EventHandler(this._numberOfMessageButton_Click);
            // 
            // _buttonText
            // 
            resources.ApplyResources(this._buttonText, "_buttonText");
            this._buttonText.Name = "_buttonText";
            // 
            // _hideButtonCheck
            // 
            resources.ApplyResources(this._hideButtonCheck, "_hideButtonCheck");
            this._hideButtonCheck.Name = "_hideButtonCheck";
            this._hideButtonCheck.UseVisualStyleBackColor = true;
            // 
            // UnreadMessagesFlagControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._hideButtonCheck);
            this.Controls.Add(this._buttonText);
            this.Controls.Add(this._numberOfMessageButton);
            this.Controls.Add(this._updateButtonTextCheck);
            this.Name = "UnreadMessagesFlagControl";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox _updateButtonTextCheck;
        private System.Windows.Forms.Button _numberOfMessageButton;
        private System.Windows.Forms.TextBox _buttonText;
        private System.Windows.Forms.CheckBox _hideButtonCheck;

    }
}
