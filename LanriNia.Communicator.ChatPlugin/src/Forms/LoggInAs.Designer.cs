namespace LanriNia.Communicator.ChatPlugin.Forms
{
	partial class LoggInAs
	{
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoggInAs));
			this._fromSettingRadioButton = new System.Windows.Forms.RadioButton();
			this._certainRadioButton = new System.Windows.Forms.RadioButton();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this._userIdTextBox = new System.Windows.Forms.TextBox();
			this._passwordTextBox = new System.Windows.Forms.TextBox();
			this._networkComboBox = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			resources.ApplyResources(this._cancelButton, "_cancelButton");
			resources.ApplyResources(this._okButton, "_okButton");
			resources.ApplyResources(this._fromSettingRadioButton, "_fromSettingRadioButton");
			this._fromSettingRadioButton.Name = "_fromSettingRadioButton";
			this._fromSettingRadioButton.TabStop = true;
			this._fromSettingRadioButton.UseVisualStyleBackColor = true;
			this._fromSettingRadioButton.CheckedChanged += new System.EventHandler(this._fromSettingRadioButton_CheckedChanged);
			resources.ApplyResources(this._certainRadioButton, "_certainRadioButton");
			this._certainRadioButton.Name = "_certainRadioButton";
			this._certainRadioButton.TabStop = true;
			this._certainRadioButton.UseVisualStyleBackColor = true;
			this._certainRadioButton.CheckedChanged += new System.EventHandler(this._certainRadioButton_CheckedChanged);
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			resources.ApplyResources(this._userIdTextBox, "_userIdTextBox");
			this._userIdTextBox.Name = "_userIdTextBox";
			resources.ApplyResources(this._passwordTextBox, "_passwordTextBox");
			this._passwordTextBox.Name = "_passwordTextBox";
			this._networkComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._networkComboBox.FormattingEnabled = true;
			resources.ApplyResources(this._networkComboBox, "_networkComboBox");
			this._networkComboBox.Name = "_networkComboBox";
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this._networkComboBox);
			this.Controls.Add(this._passwordTextBox);
			this.Controls.Add(this._userIdTextBox);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this._certainRadioButton);
			this.Controls.Add(this._fromSettingRadioButton);
			this.Name = "LoggInAs";
			this.Controls.SetChildIndex(this._fromSettingRadioButton, 0);
			this.Controls.SetChildIndex(this._okButton, 0);
			this.Controls.SetChildIndex(this._cancelButton, 0);
			this.Controls.SetChildIndex(this._certainRadioButton, 0);
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.label2, 0);
			this.Controls.SetChildIndex(this.label3, 0);
			this.Controls.SetChildIndex(this._userIdTextBox, 0);
			this.Controls.SetChildIndex(this._passwordTextBox, 0);
			this.Controls.SetChildIndex(this._networkComboBox, 0);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.RadioButton _fromSettingRadioButton;
		private System.Windows.Forms.RadioButton _certainRadioButton;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox _userIdTextBox;
		private System.Windows.Forms.TextBox _passwordTextBox;
		private System.Windows.Forms.ComboBox _networkComboBox;
	}
}
