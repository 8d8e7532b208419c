namespace LanriNia.Communicator.ImePlugin.Dialogs
{
    partial class SendImeKeysActionDialog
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SendImeKeysActionDialog));
            this._addButton = new System.Windows.Forms.Button();
            this._specialKeyCombo = new System.Windows.Forms.ComboBox();
            this._ctrlSpecialCheck = new System.Windows.Forms.CheckBox();
            this._altSpecialCheck = new System.Windows.Forms.CheckBox();
            this._shiftSpecialCheck = new System.Windows.Forms.CheckBox();
            this._specialText = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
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
            // _addButton
            // 
            resources.ApplyResources(this._addButton, "_addButton");
            this._addButton.Name = "_addButton";
            this._addButton.UseVisualStyleBackColor = true;
            this._addButton.Click += new System.EventHandler(this._addButton_Click);
            // 
            // _specialKeyCombo
            // 
            this._specialKeyCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._specialKeyCombo.FormattingEnabled = true;
            resources.ApplyResources(this._specialKeyCombo, "_specialKeyCombo");
            this._specialKeyCombo.Name = "_specialKeyCombo";
            // 
            // _ctrlSpecialCheck
            // 
            resources.ApplyResources(this._ctrlSpecialCheck, "_ctrlSpecialCheck");
            this._ctrlSpecialCheck.Name = "_ctrlSpecialCheck";
            this._ctrlSpecialCheck.UseVisualStyleBackColor = true;
            this._ctrlSpecialCheck.CheckedChanged += new System.EventHandler(this._ctrlSpecialCheck_CheckedChanged);
            // 
            // _altSpecialCheck
            // 
            resources.ApplyResources(this._altSpecialCheck, "_altSpecialCheck");
            this._altSpecialCheck.Name = "_altSpecialCheck";
            this._altSpecialCheck.UseVisualStyleBackColor = true;
            this._altSpecialCheck.CheckedChanged += new System.EventHandler(this._altSpecialCheck_CheckedChanged);
            // 
            // _shiftSpecialCheck
            // 
            resources.ApplyResources(this._shiftSpecialCheck, "_shiftSpecialCheck");
            this._shiftSpecialCheck.Name = "_shiftSpecialCheck";
            this._shiftSpecialCheck.UseVisualStyleBackColor = true;
            this._shiftSpecialCheck.CheckedChanged += new System.EventHandler(this._shiftSpecialCheck_CheckedChanged);
            // 
            // _specialText
            // 
            resources.ApplyResources(this._specialText, "_specialText");
            this._specialText.Name = "_specialText";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // SendImeKeysActionDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this._addButton);
            this.Controls.Add(this._specialKeyCombo);
            this.Controls.Add(this._ctrlSpecialCheck);
            this.Controls.Add(this._altSpecialCheck);
            this.Controls.Add(this._shiftSpecialCheck);
            this.Controls.Add(this._specialText);
            this.Name = "SendImeKeysActionDialog";
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this._specialText, 0);
            this.Controls.SetChildIndex(this._shiftSpecialCheck, 0);
            this.Controls.SetChildIndex(this._altSpecialCheck, 0);
            this.Controls.SetChildIndex(this._ctrlSpecialCheck, 0);
            this.Controls.SetChildIndex(this._specialKeyCombo, 0);
            this.Controls.SetChildIndex(this._addButton, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button _addButton;
        private System.Windows.Forms.ComboBox _specialKeyCombo;
        private System.Windows.Forms.CheckBox _ctrlSpecialCheck;
        private System.Windows.Forms.CheckBox _altSpecialCheck;
        private System.Windows.Forms.CheckBox _shiftSpecialCheck;
        private System.Windows.Forms.TextBox _specialText;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
    }
}
