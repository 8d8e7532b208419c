namespace LanriNia.Communicator.SkypePlugin.Controls {
    partial class GetStatusControl {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GetStatusControl));
            this._pictureCheckBox = new System.Windows.Forms.CheckBox();
            this._textCheckBox = new System.Windows.Forms.CheckBox();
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
            // GetStatusControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._pictureCheckBox);
            this.Controls.Add(this._textCheckBox);
            this.Name = "GetStatusControl";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.CheckBox _pictureCheckBox;
        private System.Windows.Forms.CheckBox _textCheckBox;
    }
}
