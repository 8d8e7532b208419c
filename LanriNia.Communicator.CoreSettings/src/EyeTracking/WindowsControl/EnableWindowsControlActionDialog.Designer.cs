namespace LanriNia.Communicator.CoreSettings.EyeTracking.WindowsControl
{
	partial class EnableWindowsControlActionDialog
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EnableWindowsControlActionDialog));
			this._radioButtonDisable = new System.Windows.Forms.RadioButton();
			this._radioButtonEnable = new System.Windows.Forms.RadioButton();
			this._radioButtonToggle = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// _radioButtonDisable
			// 
			resources.ApplyResources(this._radioButtonDisable, "_radioButtonDisable");
			this._radioButtonDisable.Name = "_radioButtonDisable";
			this._radioButtonDisable.UseVisualStyleBackColor = true;
			// 
			// _radioButtonEnable
			// 
			resources.ApplyResources(this._radioButtonEnable, "_radioButtonEnable");
			this._radioButtonEnable.Name = "_radioButtonEnable";
			this._radioButtonEnable.UseVisualStyleBackColor = true;
			// 
			// _radioButtonToggle
			// 
			this._radioButtonToggle.Checked = true;
			resources.ApplyResources(this._radioButtonToggle, "_radioButtonToggle");
			this._radioButtonToggle.Name = "_radioButtonToggle";
			this._radioButtonToggle.TabStop = true;
			this._radioButtonToggle.UseVisualStyleBackColor = true;
			// 
			// EnableWindowsControlActionDialog
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._radioButtonDisable);	
			this.Controls.Add(this._radioButtonEnable);
			this.Controls.Add(this._radioButtonToggle);
			this.Name = "EnableWindowsControlActionDialog";
			this.Controls.SetChildIndex(this._okButton, 0);
			this.Controls.SetChildIndex(this._cancelButton, 0);
			this.Controls.SetChildIndex(this._radioButtonToggle, 0);
			this.Controls.SetChildIndex(this._radioButtonEnable, 0);
			this.Controls.SetChildIndex(this._radioButtonDisable, 0);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.RadioButton _radioButtonDisable;
		private System.Windows.Forms.RadioButton _radioButtonEnable;
		private System.Windows.Forms.RadioButton _radioButtonToggle;
	}
}
