namespace LanriNia.Communicator.ChatPlugin.ButtonTypes.User_Controls
{
    partial class NetworkTypeParameters
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.CheckBox _textCheckBox;
        private System.Windows.Forms.CheckBox _pictureCheckBox;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NetworkTypeParameters));
            this._textCheckBox = new System.Windows.Forms.CheckBox();
            this._pictureCheckBox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // _textCheckBox
            // 
            resources.ApplyResources(this._textCheckBox, "_textCheckBox");
            this._textCheckBox.Name = "_textCheckBox";
            this._textCheckBox.UseVisualStyleBackColor = true;
            // 
            // _pictureCheckBox
            // 
            resources.ApplyResources(this._pictureCheckBox, "_pictureCheckBox");
            this._pictureCheckBox.Name = "_pictureCheckBox";
            this._pictureCheckBox.UseVisualStyleBackColor = true;
            // 
            // NetworkTypeParameters
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._pictureCheckBox);
            this.Controls.Add(this._textCheckBox);
            this.Name = "NetworkTypeParameters";
            this.ResumeLayout(false);
        }
    }
}
