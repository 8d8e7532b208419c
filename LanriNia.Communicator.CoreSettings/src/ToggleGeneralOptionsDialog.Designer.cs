namespace LanriNia.Communicator.CoreSettings
{
    partial class ToggleGeneralOptionsDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ToggleGeneralOptionsDialog));
            this._hideMouseCursorRadioButton = new System.Windows.Forms.RadioButton();
            this._disableRightClickRadioButton = new System.Windows.Forms.RadioButton();
            this._bigToolBarsRadioButton = new System.Windows.Forms.RadioButton();
            this._onScreenRadioButton = new System.Windows.Forms.RadioButton();
            this._startOnLogonRadio = new System.Windows.Forms.RadioButton();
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
            // _hideMouseCursorRadioButton
            // 
            resources.ApplyResources(this._hideMouseCursorRadioButton, "_hideMouseCursorRadioButton");
            this._hideMouseCursorRadioButton.Name = "_hideMouseCursorRadioButton";
            this._hideMouseCursorRadioButton.TabStop = true;
            this._hideMouseCursorRadioButton.UseVisualStyleBackColor = true;
            // 
            // _disableRightClickRadioButton
            // 
            resources.ApplyResources(this._disableRightClickRadioButton, "_disableRightClickRadioButton");
            this._disableRightClickRadioButton.Name = "_disableRightClickRadioButton";
            this._disableRightClickRadioButton.TabStop = true;
            this._disableRightClickRadioButton.UseVisualStyleBackColor = true;
            // 
            // _bigToolBarsRadioButton
            // 
            resources.ApplyResources(this._bigToolBarsRadioButton, "_bigToolBarsRadioButton");
            this._bigToolBarsRadioButton.Name = "_bigToolBarsRadioButton";
            this._bigToolBarsRadioButton.TabStop = true;
            this._bigToolBarsRadioButton.UseVisualStyleBackColor = true;
            // 
            // _onScreenRadioButton
            // 
            resources.ApplyResources(this._onScreenRadioButton, "_onScreenRadioButton");
            this._onScreenRadioButton.Name = "_onScreenRadioButton";
            this._onScreenRadioButton.TabStop = true;
            this._onScreenRadioButton.UseVisualStyleBackColor = true;
            // 
            // _startOnLogonRadio
            // 
            resources.ApplyResources(this._startOnLogonRadio, "_startOnLogonRadio");
            this._startOnLogonRadio.Name = "_startOnLogonRadio";
            this._startOnLogonRadio.TabStop = true;
            this._startOnLogonRadio.UseVisualStyleBackColor = true;
            // 
            // ToggleGeneralOptionsDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._startOnLogonRadio);
            this.Controls.Add(this._onScreenRadioButton);
            this.Controls.Add(this._bigToolBarsRadioButton);
            this.Controls.Add(this._disableRightClickRadioButton);
            this.Controls.Add(this._hideMouseCursorRadioButton);
            this.Name = "ToggleGeneralOptionsDialog";
            this.Controls.SetChildIndex(this._hideMouseCursorRadioButton, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this._disableRightClickRadioButton, 0);
            this.Controls.SetChildIndex(this._bigToolBarsRadioButton, 0);
            this.Controls.SetChildIndex(this._onScreenRadioButton, 0);
            this.Controls.SetChildIndex(this._startOnLogonRadio, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RadioButton _hideMouseCursorRadioButton;
        private System.Windows.Forms.RadioButton _disableRightClickRadioButton;
        private System.Windows.Forms.RadioButton _bigToolBarsRadioButton;
        private System.Windows.Forms.RadioButton _onScreenRadioButton;
        private System.Windows.Forms.RadioButton _startOnLogonRadio;
    }
}
