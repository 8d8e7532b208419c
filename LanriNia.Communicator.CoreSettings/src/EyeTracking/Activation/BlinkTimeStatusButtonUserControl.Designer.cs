namespace LanriNia.Communicator.CoreSettings.EyeTracking.Activation
{
	partial class BlinkTimeStatusButtonUserControl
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BlinkTimeStatusButtonUserControl));
			this._radioButtonBlinkTimeMax = new System.Windows.Forms.RadioButton();
			this._radioButtonBlinkTimeMin = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// _radioButtonBlinkTimeMax
			// 
			resources.ApplyResources(this._radioButtonBlinkTimeMax, "_radioButtonBlinkTimeMax");
			this._radioButtonBlinkTimeMax.Name = "_radioButtonBlinkTimeMax";
			this._radioButtonBlinkTimeMax.TabStop = true;
			this._radioButtonBlinkTimeMax.UseVisualStyleBackColor = true;
			// 
			// _radioButtonBlinkTimeMin
			// 
			resources.ApplyResources(this._radioButtonBlinkTimeMin, "_radioButtonBlinkTimeMin");
			this._radioButtonBlinkTimeMin.Name = "_radioButtonBlinkTimeMin";
			this._radioButtonBlinkTimeMin.UseVisualStyleBackColor = true;
			// 
			// BlinkTimeStatusButtonUserControl
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this._radioButtonBlinkTimeMax);
			this.Controls.Add(this._radioButtonBlinkTimeMin);
			this.Name = "BlinkTimeStatusButtonUserControl";
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.RadioButton _radioButtonBlinkTimeMax;
		private System.Windows.Forms.RadioButton _radioButtonBlinkTimeMin;
	}
}
