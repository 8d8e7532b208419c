/*
 * Builds the pairing dialog's two buttons and three labels, taking their text and placement from
 * the form's resources. Yes and No set the matching dialog result, Enter presses Yes and Escape
 * presses No. The hidden control box leaves the title bar without a close button.
 */
namespace LanriNia.Communicator.GSM.BetulaEngine.Configure {
    partial class AcceptPairingDialog {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AcceptPairingDialog));
            this._buttonYes = new System.Windows.Forms.Button();
            this._buttonNo = new System.Windows.Forms.Button();
            this._description = new System.Windows.Forms.Label();
            this._pinCodeLabel = new System.Windows.Forms.Label();
            this._connectToLable = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _buttonYes
            // 
            this._buttonYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
            resources.ApplyResources(this._buttonYes, "_buttonYes");
            this._buttonYes.Name = "_buttonYes";
            this._buttonYes.UseVisualStyleBackColor = true;
            // 
            // _buttonNo
            // 
            this._buttonNo.DialogResult = System.Windows.Forms.DialogResult.No;
            resources.ApplyResources(this._buttonNo, "_buttonNo");
            this._buttonNo.Name = "_buttonNo";
            this._buttonNo.UseVisualStyleBackColor = true;
            // 
            // _description
            // 
            resources.ApplyResources(this._description, "_description");
            this._description.Name = "_description";
            // 
            // _pinCodeLabel
            // 
            resources.ApplyResources(this._pinCodeLabel, "_pinCodeLabel");
            this._pinCodeLabel.Name = "_pinCodeLabel";
            // 
            // _connectToLable
            // 
            resources.ApplyResources(this._connectToLable, "_connectToLable");
            this._connectToLable.Name = "_connectToLable";
            // 
            // AcceptPairingDialog
            // 
            this.AcceptButton = this._buttonYes;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._buttonNo;
            this.ControlBox = false;
            this.Controls.Add(this._connectToLable);
            this.Controls.Add(this._pinCodeLabel);
            this.Controls.Add(this._description);
            this.Controls.Add(this._buttonNo);
            this.Controls.Add(this._buttonYes);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "AcceptPairingDialog";
            this.ShowIcon = false;
            this.ResumeLayout(false);

        }

        #endregion
    }
}
