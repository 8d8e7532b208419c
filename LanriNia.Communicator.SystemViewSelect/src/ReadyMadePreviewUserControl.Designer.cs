namespace LanriNia.Communicator.SystemViewSelect
{
	partial class ReadyMadePreviewUserControl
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

		#region Component Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReadyMadePreviewUserControl));
			this._showNameCheck = new System.Windows.Forms.CheckBox();
			this._folderRadio = new System.Windows.Forms.RadioButton();
			this._categoryRadio = new System.Windows.Forms.RadioButton();
			this._folderTextBox = new System.Windows.Forms.TextBox();
			this._browseButton = new System.Windows.Forms.Button();
			this._categoryCombo = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// _showNameCheck
			// 
			resources.ApplyResources(this._showNameCheck, "_showNameCheck");
			this._showNameCheck.Name = "_showNameCheck";
			this._showNameCheck.UseVisualStyleBackColor = true;
			// 
			// _folderRadio
			// 
			resources.ApplyResources(this._folderRadio, "_folderRadio");
			this._folderRadio.Name = "_folderRadio";
			this._folderRadio.TabStop = true;
			this._folderRadio.UseVisualStyleBackColor = true;
			this._folderRadio.CheckedChanged += new System.EventHandler(this.OnRadioChanged);
			// 
			// _categoryRadio
			// 
			resources.ApplyResources(this._categoryRadio, "_categoryRadio");
			this._categoryRadio.Name = "_categoryRadio";
			this._categoryRadio.TabStop = true;
			this._categoryRadio.UseVisualStyleBackColor = true;
			this._categoryRadio.CheckedChanged += new System.EventHandler(this.OnRadioChanged);
			// 
			// _folderTextBox
			// 
			this._folderTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystem;
			resources.ApplyResources(this._folderTextBox, "_folderTextBox");
			this._folderTextBox.Name = "_folderTextBox";
			// 
			// _browseButton
			// 
			resources.ApplyResources(this._browseButton, "_browseButton");
			this._browseButton.Name = "_browseButton";
			this._browseButton.UseVisualStyleBackColor = true;
			this._browseButton.Click += new System.EventHandler(this.OnBrowseForFolder);
			// 
			// _categoryCombo
			// 
			this._categoryCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._categoryCombo.FormattingEnabled = true;
			resources.ApplyResources(this._categoryCombo, "_categoryCombo");
			this._categoryCombo.Name = "_categoryCombo";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// ReadyMadePreviewUserControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.label1);
			this.Controls.Add(this._categoryCombo);
			this.Controls.Add(this._browseButton);
			this.Controls.Add(this._folderTextBox);
			this.Controls.Add(this._categoryRadio);
			this.Controls.Add(this._folderRadio);
			this.Controls.Add(this._showNameCheck);
			this.Name = "ReadyMadePreviewUserControl";
			this.Load += new System.EventHandler(this.ReadyMadePreviewUserControl_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.ReadyMadePreviewUserControl_Paint);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.CheckBox _showNameCheck;
		private System.Windows.Forms.RadioButton _folderRadio;
		private System.Windows.Forms.RadioButton _categoryRadio;
		private System.Windows.Forms.TextBox _folderTextBox;
		private System.Windows.Forms.Button _browseButton;
		private System.Windows.Forms.ComboBox _categoryCombo;
		private System.Windows.Forms.Label label1;
	}
}
