namespace LanriNia.Communicator.PictureViewer.Commands.Dialogs
{
    partial class UpDownDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.RadioButton _upRadio;
        private System.Windows.Forms.RadioButton _downRadio;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpDownDialog));
            this._upRadio = new System.Windows.Forms.RadioButton();
            this._downRadio = new System.Windows.Forms.RadioButton();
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
            // _upRadio
            // 
            resources.ApplyResources(this._upRadio, "_upRadio");
            this._upRadio.Name = "_upRadio";
            this._upRadio.TabStop = true;
            this._upRadio.UseVisualStyleBackColor = true;
            // 
            // _downRadio
            // 
            resources.ApplyResources(this._downRadio, "_downRadio");
            this._downRadio.Name = "_downRadio";
            this._downRadio.TabStop = true;
            this._downRadio.UseVisualStyleBackColor = true;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._upRadio);
            this.Controls.Add(this._downRadio);
            this.Name = "UpDownDialog";
            this.Controls.SetChildIndex(this._downRadio, 0);
            this.Controls.SetChildIndex(this._upRadio, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
