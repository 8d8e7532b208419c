namespace LanriNia.Communicator.PictureViewer.Commands.Dialogs
{
    partial class Rotation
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Rotation));
            this._leftRadioButton = new System.Windows.Forms.RadioButton();
            this._rightRadioButton = new System.Windows.Forms.RadioButton();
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
            // _leftRadioButton
            // 
            resources.ApplyResources(this._leftRadioButton, "_leftRadioButton");
            this._leftRadioButton.Name = "_leftRadioButton";
            this._leftRadioButton.TabStop = true;
            this._leftRadioButton.UseVisualStyleBackColor = true;
            // 
            // _rightRadioButton
            // 
            resources.ApplyResources(this._rightRadioButton, "_rightRadioButton");
            this._rightRadioButton.Name = "_rightRadioButton";
            this._rightRadioButton.TabStop = true;
            this._rightRadioButton.UseVisualStyleBackColor = true;
            // 
            // Rotation
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._rightRadioButton);
            this.Controls.Add(this._leftRadioButton);
            this.Name = "Rotation";
            this.Controls.SetChildIndex(this._leftRadioButton, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this._rightRadioButton, 0);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.RadioButton _leftRadioButton;
        private System.Windows.Forms.RadioButton _rightRadioButton;
    }
}
