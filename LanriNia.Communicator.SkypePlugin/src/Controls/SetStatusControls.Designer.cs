namespace LanriNia.Communicator.SkypePlugin.Controls {
    partial class SetStatusControls {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetStatusControls));
            this._pictureCheckBox = new System.Windows.Forms.CheckBox();
            this._textCheckBox = new System.Windows.Forms.CheckBox();
            this._statusComboBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _pictureCheckBox
            // 
            resources.ApplyResources(this._pictureCheckBox, "_pictureCheckBox");
            this._pictureCheckBox.Name = "_pictureCheckBox";
            this._pictureCheckBox.UseVisualStyleBackColor = true;
            // 
            // _textCheckBox
            // 
            resources.ApplyResources(this._textCheckBox, "_textCheckBox");
            this._textCheckBox.Name = "_textCheckBox";
            this._textCheckBox.UseVisualStyleBackColor = true;
            // 
            // _statusComboBox
            // 
            this._statusComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._statusComboBox.FormattingEnabled = true;
            resources.ApplyResources(this._statusComboBox, "_statusComboBox");
            this._statusComboBox.Name = "_statusComboBox";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // SetStatusControls
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this._statusComboBox);
            this.Controls.Add(this._pictureCheckBox);
            this.Controls.Add(this._textCheckBox);
            this.Name = "SetStatusControls";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.CheckBox _pictureCheckBox;
        private System.Windows.Forms.CheckBox _textCheckBox;
        private System.Windows.Forms.ComboBox _statusComboBox;
        private System.Windows.Forms.Label label1;
    }
}
