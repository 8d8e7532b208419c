using LanriNia.Communicator.PluginBase;
namespace LanriNia.Communicator.MessageWindow
{
    partial class MessageWindowButtonTypeUserControl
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MessageWindowButtonTypeUserControl));
            this._checkOnlyShowText = new System.Windows.Forms.CheckBox();
            this._noConnectedToRadioButton = new System.Windows.Forms.RadioButton();
            this._connectedRadioButton = new System.Windows.Forms.RadioButton();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this._customConectionNameCheckBox = new System.Windows.Forms.RadioButton();
            this._customConnectionNameTextBox = new System.Windows.Forms.TextBox();
            this._activeRadioButton = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this._pictureSizeNumBox = new System.Windows.Forms.NumericUpDown();
            this._moveCursorCheckBox = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this._pictureSizeNumBox)).BeginInit();
            this.SuspendLayout();
            // 
            // _checkOnlyShowText
            // 
            resources.ApplyResources(this._checkOnlyShowText, "_checkOnlyShowText");
            this._checkOnlyShowText.Name = "_checkOnlyShowText";
            this._checkOnlyShowText.UseVisualStyleBackColor = true;
            // 
            // _noConnectedToRadioButton
            // 
            this._noConnectedToRadioButton.Checked = true;
            resources.ApplyResources(this._noConnectedToRadioButton, "_noConnectedToRadioButton");
            this._noConnectedToRadioButton.Name = "_noConnectedToRadioButton";
            this._noConnectedToRadioButton.TabStop = true;
            this._noConnectedToRadioButton.UseVisualStyleBackColor = true;
            // 
            // _connectedRadioButton
            // 
            resources.ApplyResources(this._connectedRadioButton, "_connectedRadioButton");
            this._connectedRadioButton.Name = "_connectedRadioButton";
            this._connectedRadioButton.UseVisualStyleBackColor = true;
            this._connectedRadioButton.CheckedChanged += new System.EventHandler(this._connectedRadioButton_CheckedChanged);
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Name = "comboBox1";
            // 
            // _customConectionNameCheckBox
            // 
            resources.ApplyResources(this._customConectionNameCheckBox, "_customConectionNameCheckBox");
            this._customConectionNameCheckBox.Name = "_customConectionNameCheckBox";
            this._customConectionNameCheckBox.UseVisualStyleBackColor = true;
            this._customConectionNameCheckBox.CheckedChanged += new System.EventHandler(this._customConectionNameCheckBox_CheckedChanged);
            // 
            // _customConnectionNameTextBox
            // 
            resources.ApplyResources(this._customConnectionNameTextBox, "_customConnectionNameTextBox");
            this._customConnectionNameTextBox.Name = "_customConnectionNameTextBox";
            // 
            // _activeRadioButton
            // 
            resources.ApplyResources(this._activeRadioButton, "_activeRadioButton");
            this._activeRadioButton.Name = "_activeRadioButton";
            this._activeRadioButton.TabStop = true;
            this._activeRadioButton.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // _pictureSizeNumBox
            // 
            resources.ApplyResources(this._pictureSizeNumBox, "_pictureSizeNumBox");
            this._pictureSizeNumBox.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this._pictureSizeNumBox.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this._pictureSizeNumBox.Name = "_pictureSizeNumBox";
            this._pictureSizeNumBox.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // _moveCursorCheckBox
            // 
            resources.ApplyResources(this._moveCursorCheckBox, "_moveCursorCheckBox");
            this._moveCursorCheckBox.Name = "_moveCursorCheckBox";
            this._moveCursorCheckBox.UseVisualStyleBackColor = true;
            // 
            // MessageWindowButtonTypeUserControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._moveCursorCheckBox);
            this.Controls.Add(this._pictureSizeNumBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this._activeRadioButton);
            this.Controls.Add(this._customConnectionNameTextBox);
            this.Controls.Add(this._customConectionNameCheckBox);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this._connectedRadioButton);
            this.Controls.Add(this._noConnectedToRadioButton);
            this.Controls.Add(this._checkOnlyShowText);
            this.Name = "MessageWindowButtonTypeUserControl";
            this.Load += new System.EventHandler(this.MessageWindowButtonTypeUserControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this._pictureSizeNumBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox _checkOnlyShowText;
        private System.Windows.Forms.RadioButton _noConnectedToRadioButton;
        private System.Windows.Forms.RadioButton _connectedRadioButton;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.RadioButton _customConectionNameCheckBox;
        private System.Windows.Forms.TextBox _customConnectionNameTextBox;
        private System.Windows.Forms.RadioButton _activeRadioButton;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown _pictureSizeNumBox;
        private System.Windows.Forms.CheckBox _moveCursorCheckBox;

    }
}
