namespace LanriNia.Communicator.PictureViewer.Commands.Dialogs
{
    partial class ChangeSelectionModeDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChangeSelectionModeDialog));
            this._singleRadio = new System.Windows.Forms.RadioButton();
            this._multipleRadio = new System.Windows.Forms.RadioButton();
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
            // _singleRadio
            // 
            resources.ApplyResources(this._singleRadio, "_singleRadio");
            this._singleRadio.Name = "_singleRadio";
            this._singleRadio.TabStop = true;
            this._singleRadio.UseVisualStyleBackColor = true;
            // 
            // _multipleRadio
            // 
            resources.ApplyResources(this._multipleRadio, "_multipleRadio");
            this._multipleRadio.Name = "_multipleRadio";
            this._multipleRadio.TabStop = true;
            this._multipleRadio.UseVisualStyleBackColor = true;
            // 
            // ChangeSelectionModeDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._multipleRadio);
            this.Controls.Add(this._singleRadio);
            this.Name = "ChangeSelectionModeDialog";
            this.Controls.SetChildIndex(this._singleRadio, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this._multipleRadio, 0);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.RadioButton _singleRadio;
        private System.Windows.Forms.RadioButton _multipleRadio;
    }
}
