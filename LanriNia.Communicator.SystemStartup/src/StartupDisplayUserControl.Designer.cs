namespace LanriNia.Communicator.SystemStartup
{
	partial class StartupDisplayUserControl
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StartupDisplayUserControl));
			this._welcomeRadio = new System.Windows.Forms.RadioButton();
			this._homeRadio = new System.Windows.Forms.RadioButton();
			this._noDisplayRadio = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// _welcomeRadio
			// 
			resources.ApplyResources(this._welcomeRadio, "_welcomeRadio");
			this._welcomeRadio.Name = "_welcomeRadio";
			this._welcomeRadio.TabStop = true;
			this._welcomeRadio.UseVisualStyleBackColor = true;
			// 
			// _homeRadio
			// 
			resources.ApplyResources(this._homeRadio, "_homeRadio");
			this._homeRadio.Name = "_homeRadio";
			this._homeRadio.TabStop = true;
			this._homeRadio.UseVisualStyleBackColor = true;
			// 
			// _noDisplayRadio
			// 
			resources.ApplyResources(this._noDisplayRadio, "_noDisplayRadio");
			this._noDisplayRadio.Name = "_noDisplayRadio";
			this._noDisplayRadio.TabStop = true;
			this._noDisplayRadio.UseVisualStyleBackColor = true;
			// 
			// StartupDisplayUserControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._noDisplayRadio);
			this.Controls.Add(this._homeRadio);
			this.Controls.Add(this._welcomeRadio);
			this.Name = "StartupDisplayUserControl";
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.RadioButton _welcomeRadio;
		private System.Windows.Forms.RadioButton _homeRadio;
		private System.Windows.Forms.RadioButton _noDisplayRadio;
	}
}
