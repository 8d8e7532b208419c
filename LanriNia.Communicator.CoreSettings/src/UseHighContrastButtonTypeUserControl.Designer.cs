namespace LanriNia.Communicator.CoreSettings {
    public partial class UseHighContrastButtonTypeUserControl {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UseHighContrastButtonTypeUserControl));
            this._contentProductNameTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this._onRadioButton = new System.Windows.Forms.RadioButton();
            this._offRadioButton = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _contentProductNameTextBox
            // 
            resources.ApplyResources(this._contentProductNameTextBox, "_contentProductNameTextBox");
            this._contentProductNameTextBox.Name = "_contentProductNameTextBox";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // _onRadioButton
            // 
            resources.ApplyResources(this._onRadioButton, "_onRadioButton");
            this._onRadioButton.Name = "_onRadioButton";
            this._onRadioButton.TabStop = true;
            this._onRadioButton.UseVisualStyleBackColor = true;
            // 
            // _offRadioButton
            // 
            resources.ApplyResources(this._offRadioButton, "_offRadioButton");
            this._offRadioButton.Name = "_offRadioButton";
            this._offRadioButton.TabStop = true;
            this._offRadioButton.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // UseHighContrastButtonTypeUserControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label2);
            this.Controls.Add(this._offRadioButton);
            this.Controls.Add(this._onRadioButton);
            this.Controls.Add(this.label1);
            this.Controls.Add(this._contentProductNameTextBox);
            this.Name = "UseHighContrastButtonTypeUserControl";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.TextBox _contentProductNameTextBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton _onRadioButton;
        private System.Windows.Forms.RadioButton _offRadioButton;
        private System.Windows.Forms.Label label2;
    }
}
