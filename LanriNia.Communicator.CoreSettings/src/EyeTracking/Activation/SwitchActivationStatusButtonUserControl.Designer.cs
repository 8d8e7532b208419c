namespace LanriNia.Communicator.CoreSettings.EyeTracking.Activation
{
	partial class SwitchActivationStatusButtonUserControl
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SwitchActivationStatusButtonUserControl));
			this._radioButtonActivationIntervalTime = new System.Windows.Forms.RadioButton();
			this._radioButtonActivationTime = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// _radioButtonActivationIntervalTime
			// 
			resources.ApplyResources(this._radioButtonActivationIntervalTime, "_radioButtonActivationIntervalTime");
			this._radioButtonActivationIntervalTime.Name = "_radioButtonActivationIntervalTime";
			this._radioButtonActivationIntervalTime.TabStop = true;
			this._radioButtonActivationIntervalTime.UseVisualStyleBackColor = true;
			// 
			// _radioButtonActivationTime
			// 
			resources.ApplyResources(this._radioButtonActivationTime, "_radioButtonActivationTime");
			this._radioButtonActivationTime.Name = "_radioButtonActivationTime";
			this._radioButtonActivationTime.UseVisualStyleBackColor = true;
			// 
			// SwitchActivationStatusButtonUserControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._radioButtonActivationIntervalTime);
			this.Controls.Add(this._radioButtonActivationTime);
			this.Name = "SwitchActivationStatusButtonUserControl";
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.RadioButton _radioButtonActivationIntervalTime;
		private System.Windows.Forms.RadioButton _radioButtonActivationTime;
	}
}
