namespace LanriNia.Communicator.ContactsPlugin.Commands.Dialogs
{
    partial class MoveSelectedContactCommandDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MoveSelectedContactCommandDialog));
            this.label1 = new System.Windows.Forms.Label();
            this._topRadio = new System.Windows.Forms.RadioButton();
            this._upRadio = new System.Windows.Forms.RadioButton();
            this._downRadio = new System.Windows.Forms.RadioButton();
            this._bottomRadio = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // _topRadio
            // 
            resources.ApplyResources(this._topRadio, "_topRadio");
            this._topRadio.Name = "_topRadio";
            this._topRadio.TabStop = true;
            this._topRadio.UseVisualStyleBackColor = true;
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
            // _bottomRadio
            // 
            resources.ApplyResources(this._bottomRadio, "_bottomRadio");
            this._bottomRadio.Name = "_bottomRadio";
            this._bottomRadio.TabStop = true;
            this._bottomRadio.UseVisualStyleBackColor = true;
            // 
            // MoveSelectedContactCommandDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._bottomRadio);
            this.Controls.Add(this._downRadio);
            this.Controls.Add(this._upRadio);
            this.Controls.Add(this.label1);
            this.Controls.Add(this._topRadio);
            this.Name = "MoveSelectedContactCommandDialog";
            this.Controls.SetChildIndex(this._topRadio, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this._upRadio, 0);
            this.Controls.SetChildIndex(this._downRadio, 0);
            this.Controls.SetChildIndex(this._bottomRadio, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton _topRadio;
        private System.Windows.Forms.RadioButton _upRadio;
        private System.Windows.Forms.RadioButton _downRadio;
        private System.Windows.Forms.RadioButton _bottomRadio;
    }
}
