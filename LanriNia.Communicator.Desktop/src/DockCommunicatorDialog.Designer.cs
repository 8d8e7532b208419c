namespace LanriNia.Communicator.Desktop
{
    partial class DockCommunicatorDialog
    {
        /// <summary>
        /// Designer variable used to keep track of non-visual components.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes resources used by the control.
        /// </summary>
        /// <param name="disposing">true if the control is being disposed; otherwise false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DockCommunicatorDialog));
            this._upperLeftRadioButton = new System.Windows.Forms.RadioButton();
            this._upperRightRadioButton = new System.Windows.Forms.RadioButton();
            this._lowerLeftRadioButton = new System.Windows.Forms.RadioButton();
            this._lowerRightRadioButton = new System.Windows.Forms.RadioButton();
            this._dockOtherCheckBox = new System.Windows.Forms.CheckBox();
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
            // _upperLeftRadioButton
            // 
            resources.ApplyResources(this._upperLeftRadioButton, "_upperLeftRadioButton");
            this._upperLeftRadioButton.Name = "_upperLeftRadioButton";
            this._upperLeftRadioButton.TabStop = true;
            this._upperLeftRadioButton.UseVisualStyleBackColor = true;
            // 
            // _upperRightRadioButton
            // 
            resources.ApplyResources(this._upperRightRadioButton, "_upperRightRadioButton");
            this._upperRightRadioButton.Name = "_upperRightRadioButton";
            this._upperRightRadioButton.TabStop = true;
            this._upperRightRadioButton.UseVisualStyleBackColor = true;
            // 
            // _lowerLeftRadioButton
            // 
            resources.ApplyResources(this._lowerLeftRadioButton, "_lowerLeftRadioButton");
            this._lowerLeftRadioButton.Name = "_lowerLeftRadioButton";
            this._lowerLeftRadioButton.TabStop = true;
            this._lowerLeftRadioButton.UseVisualStyleBackColor = true;
            // 
            // _lowerRightRadioButton
            // 
            resources.ApplyResources(this._lowerRightRadioButton, "_lowerRightRadioButton");
            this._lowerRightRadioButton.Name = "_lowerRightRadioButton";
            this._lowerRightRadioButton.TabStop = true;
            this._lowerRightRadioButton.UseVisualStyleBackColor = true;
            // 
            // _dockOtherCheckBox
            // 
            resources.ApplyResources(this._dockOtherCheckBox, "_dockOtherCheckBox");
            this._dockOtherCheckBox.Name = "_dockOtherCheckBox";
            this._dockOtherCheckBox.UseVisualStyleBackColor = true;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this._dockOtherCheckBox);
            this.Controls.Add(this._upperLeftRadioButton);
            this.Controls.Add(this._upperRightRadioButton);
            this.Controls.Add(this._lowerRightRadioButton);
            this.Controls.Add(this._lowerLeftRadioButton);
            this.Name = "DockCommunicatorDialog";
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this._lowerLeftRadioButton, 0);
            this.Controls.SetChildIndex(this._lowerRightRadioButton, 0);
            this.Controls.SetChildIndex(this._upperRightRadioButton, 0);
            this.Controls.SetChildIndex(this._upperLeftRadioButton, 0);
            this.Controls.SetChildIndex(this._dockOtherCheckBox, 0);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.RadioButton _upperLeftRadioButton;
        private System.Windows.Forms.RadioButton _upperRightRadioButton;
        private System.Windows.Forms.RadioButton _lowerLeftRadioButton;
        private System.Windows.Forms.RadioButton _lowerRightRadioButton;
        private System.Windows.Forms.CheckBox _dockOtherCheckBox;
    }
}
