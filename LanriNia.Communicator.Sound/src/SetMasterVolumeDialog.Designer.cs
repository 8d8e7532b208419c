namespace LanriNia.Communicator.Sound
{
    public partial class SetMasterVolumeDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetMasterVolumeDialog));
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this._fixedTextBox = new System.Windows.Forms.TextBox();
            this._decreaseTextBox = new System.Windows.Forms.TextBox();
            this._increaseTextBox = new System.Windows.Forms.TextBox();
            this._fixedRadioButton = new System.Windows.Forms.RadioButton();
            this._decreaseRadioButton = new System.Windows.Forms.RadioButton();
            this._increaseRadioButton = new System.Windows.Forms.RadioButton();
            this._toggleMuteRadioButton = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // _cancelButton
            // 
            resources.ApplyResources(this._cancelButton, "_cancelButton");
            // 
            // _okButton
            // 
            resources.ApplyResources(this._okButton, "_okButton");
            this._okButton.Click += new System.EventHandler(this._okButton_Click);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // _fixedTextBox
            // 
            resources.ApplyResources(this._fixedTextBox, "_fixedTextBox");
            this._fixedTextBox.Name = "_fixedTextBox";
            // 
            // _decreaseTextBox
            // 
            resources.ApplyResources(this._decreaseTextBox, "_decreaseTextBox");
            this._decreaseTextBox.Name = "_decreaseTextBox";
            // 
            // _increaseTextBox
            // 
            resources.ApplyResources(this._increaseTextBox, "_increaseTextBox");
            this._increaseTextBox.Name = "_increaseTextBox";
            // 
            // _fixedRadioButton
            // 
            resources.ApplyResources(this._fixedRadioButton, "_fixedRadioButton");
            this._fixedRadioButton.Name = "_fixedRadioButton";
            this._fixedRadioButton.TabStop = true;
            this._fixedRadioButton.UseVisualStyleBackColor = true;
            this._fixedRadioButton.CheckedChanged += new System.EventHandler(this._fixedRadioButton_CheckedChanged);
            // 
            // _decreaseRadioButton
            // 
            resources.ApplyResources(this._decreaseRadioButton, "_decreaseRadioButton");
            this._decreaseRadioButton.Name = "_decreaseRadioButton";
            this._decreaseRadioButton.TabStop = true;
            this._decreaseRadioButton.UseVisualStyleBackColor = true;
            this._decreaseRadioButton.CheckedChanged += new System.EventHandler(this._decreaseRadioButton_CheckedChanged);
            // 
            // _increaseRadioButton
            // 
            resources.ApplyResources(this._increaseRadioButton, "_increaseRadioButton");
            this._increaseRadioButton.Name = "_increaseRadioButton";
            this._increaseRadioButton.TabStop = true;
            this._increaseRadioButton.UseVisualStyleBackColor = true;
            this._increaseRadioButton.CheckedChanged += new System.EventHandler(this._increaseRadioButton_CheckedChanged);
            // 
            // _toggleMuteRadioButton
            // 
            resources.ApplyResources(this._toggleMuteRadioButton, "_toggleMuteRadioButton");
            this._toggleMuteRadioButton.Name = "_toggleMuteRadioButton";
            this._toggleMuteRadioButton.TabStop = true;
            this._toggleMuteRadioButton.UseVisualStyleBackColor = true;
            this._toggleMuteRadioButton.CheckedChanged += new System.EventHandler(this._toggleMuteRadioButton_CheckedChanged);
            // 
            // SetMasterVolumeDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._toggleMuteRadioButton);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this._fixedTextBox);
            this.Controls.Add(this._decreaseTextBox);
            this.Controls.Add(this._increaseTextBox);
            this.Controls.Add(this._fixedRadioButton);
            this.Controls.Add(this._decreaseRadioButton);
            this.Controls.Add(this._increaseRadioButton);
            this.Name = "SetMasterVolumeDialog";
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._increaseRadioButton, 0);
            this.Controls.SetChildIndex(this._decreaseRadioButton, 0);
            this.Controls.SetChildIndex(this._fixedRadioButton, 0);
            this.Controls.SetChildIndex(this._increaseTextBox, 0);
            this.Controls.SetChildIndex(this._decreaseTextBox, 0);
            this.Controls.SetChildIndex(this._fixedTextBox, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this._toggleMuteRadioButton, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox _fixedTextBox;
        private System.Windows.Forms.TextBox _decreaseTextBox;
        private System.Windows.Forms.TextBox _increaseTextBox;
        private System.Windows.Forms.RadioButton _fixedRadioButton;
        private System.Windows.Forms.RadioButton _decreaseRadioButton;
        private System.Windows.Forms.RadioButton _increaseRadioButton;
        private System.Windows.Forms.RadioButton _toggleMuteRadioButton;


    }
}
